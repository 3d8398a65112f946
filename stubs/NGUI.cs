// Stand-in for the NGUI toolkit: only the widgets, grid, helpers and tween that this project uses.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public float alpha = 1;
}

public class UILabel : UIWidget
{
    public string text;
}

public class UIGrid : MonoBehaviour
{
    public List<Transform> GetChildList() => new List<Transform>(transform.Children);
}

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject child = Object.Instantiate(prefab);
        child.transform.parent = parent.transform;
        return child;
    }

    public static void Destroy(Object obj) => Object.Destroy(obj is Transform transform ? transform.gameObject : obj);
}

/// <summary>
/// Moves the alpha of its GameObject's UIWidget to a target over a duration of frames, then stays.
/// </summary>
public class TweenAlpha : MonoBehaviour
{
    private UIWidget _widget;
    private float _from, _to, _duration, _elapsed;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
        tween._widget = go.GetComponent<UIWidget>();
        (tween._from, tween._to, tween._duration, tween._elapsed) = (tween._widget.alpha, alpha, duration, 0);
        return tween;
    }

    private void Update()
    {
        _elapsed += Time.deltaTime;
        _widget.alpha = _from + (_to - _from) * System.Math.Min(1f, _elapsed / _duration);
    }
}
