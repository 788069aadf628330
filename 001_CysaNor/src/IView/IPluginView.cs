namespace CysaNor.IView {
    using CysaNor.DTO;
    using CysaNor.Util;

    /// <summary>
    /// Plugin start and finish each take a PluginDTO and return a ReturnDTO.
    /// </summary>
    public interface IPluginView {
        ReturnDTO StartPlugin(PluginDTO pPluginDTO);
        ReturnDTO FinishPlugin(PluginDTO pPluginDTO);
    }
}
