namespace Midelio
{
    public enum BFKPanelName
    {
    }
}
