namespace Midelio
{
    public interface ISceneDTO
    {
    }
}
