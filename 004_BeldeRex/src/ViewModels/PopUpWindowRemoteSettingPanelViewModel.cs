namespace BeldeRex.ViewModels
{
    /// <summary>
    /// How the Trader page shows its remote settings panel: whether it can be edited and closed, and
    /// whether the user's own keys are shown in it.
    /// </summary>
    public class PopUpWindowRemoteSettingPanelViewModel
    {
        public bool IsEditable { get; set; }
        public bool IsClosable { get; set; }
        public bool HasPersonalKeys { get; set; }
    }
}
