namespace VeltaRo
{
    /// <summary>
    /// The panes of the main form, one per tab button; Settings is the About pane.
    /// </summary>
    public enum TabPanes
    {
        Scan,
        History,
        Settings
    }
}
