namespace Midelio
{
    public class TouchInput
    {
        public string Key;
    }
}
