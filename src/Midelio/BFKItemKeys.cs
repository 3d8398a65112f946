namespace Midelio
{
    public enum BFKItemKeys
    {
        SOFT,
        XP
    }
}
