// Stand-in for Unity's scene management namespace (not Unity's code): the scripts name it but call
// nothing in it; scenes load through Application.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
    }
}
