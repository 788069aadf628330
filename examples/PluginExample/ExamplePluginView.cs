using CysaNor.DTO;
using CysaNor.IView;
using CysaNor.Util;

namespace PluginExample
{
    /// <summary>
    /// A plugin as a menu of the host names it in Menu.Url: the deployer copies this DLL, loads it
    /// and creates the view; the host then starts it.
    /// </summary>
    public class ExamplePluginView : IPluginView
    {
        public ReturnDTO StartPlugin(PluginDTO pPluginDTO)
        {
            return new ReturnDTO { Object = string.Format("Plugin '{0}' started for user {1}.", pPluginDTO.Menu.DeMenu, pPluginDTO.User.IdUser) };
        }

        public ReturnDTO FinishPlugin(PluginDTO pPluginDTO)
        {
            return new ReturnDTO { Object = string.Format("Plugin '{0}' finished.", pPluginDTO.Menu.DeMenu) };
        }
    }
}
