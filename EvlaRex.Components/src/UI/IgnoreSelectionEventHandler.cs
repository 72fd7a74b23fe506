namespace EvlaRex.Components.UI
{
    public delegate void IgnoreSelectionEventHandler(object sender, IgnoreSelectionEventArgs e);
}
