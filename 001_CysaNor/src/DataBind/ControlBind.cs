namespace CysaNor.DataBind
{
    /// <summary>
    /// Classe base para controle do evento databinding dos controles filhos.
    /// </summary>
    public class ControlBind
    {
    }
}
