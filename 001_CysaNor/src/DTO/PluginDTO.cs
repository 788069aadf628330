/*
 * Groups a Project, User and Menu so they travel as one object.
 */
using CysaNor.Entity.Core;

namespace CysaNor.DTO
{
    public class PluginDTO
    {
        public Project Project { get; set; }
        public User User { get; set; }
        public Menu Menu { get; set; }
    }
}
