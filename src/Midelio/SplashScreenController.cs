/*
 * Two seconds after Start, fades the splash object's alpha to zero over two seconds with an NGUI
 * tween.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Midelio
{
    public class SplashScreenController : MonoBehaviour
    {
        public GameObject MidelioSplash;

        // Use this for initialization
        void Start()
        {
            Invoke("ChangeImages", 2f);
        }

        void ChangeImages()
        {
            TweenAlpha.Begin(MidelioSplash, 2f, 0f);
        }
    }
}
