/*
 * Plain entity for one attend group that the dialer can be logged into. It holds the group's code
 * and display name, an account code, a SIP server, and inbound and priority flags, and has no
 * behavior of its own.
 */
using CysaNor.Entity;

namespace CysaNor.Dialer
{

	#region AttendGroupQueue

	public class AttendGroupQueue : EntityBase
	{
		#region Constructor

		public AttendGroupQueue()
		{

		}
		
		#endregion

		#region Entity Properties


		public virtual int IdAttendGroup { get; set; }		
		public virtual string NmAttendGroupToDisplay { get; set; }
		public virtual string CodeAttendGroup { get; set; }
		public virtual string CodeAccount { get; set; }
		public virtual bool IsInbound { get; set; }		
		public virtual bool IsPriority { get; set; }		
		public virtual string DeSipServer { get; set; }


		#endregion

	}

	#endregion
}
