// Small working replacement for the NGUI widgets the game calls: buttons, labels, toggles,
// sliders, position tweens and EventDelegate lists.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();
    public Callback callback;

    public static void Add(List<EventDelegate> list, Callback callback)
    {
        if (list.Find(d => d.callback.Equals(callback)) == null)
            list.Add(new EventDelegate { callback = callback });
    }

    public static void Remove(List<EventDelegate> list, Callback callback)
    {
        list.RemoveAll(d => d.callback.Equals(callback));
    }

    // A handler may remove itself while the list runs; the next one still runs.
    public static void Execute(List<EventDelegate> list)
    {
        for (int i = 0; i < list.Count; )
        {
            EventDelegate d = list[i];
            d.callback();
            if (i < list.Count && list[i] == d) i++;
        }
    }
}

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick() { EventDelegate.Execute(onClick); }
}

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIToggle : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    bool state;

    public bool value
    {
        get { return state; }
        set
        {
            if (state == value) return;
            state = value;
            EventDelegate.Execute(onChange);
        }
    }

    void OnClick() { value = !value; }
}

// Moves the local position from from to to over duration seconds of unscaled time, then disables
// itself.
public class TweenPosition : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1f;
    float factor;

    public void Play() { enabled = true; }

    public void ResetToBeginning() { factor = 0f; }

    void Update()
    {
        factor += Time.unscaledDeltaTime / duration;
        transform.localPosition = Vector3.Lerp(from, to, factor);
        if (factor >= 1f) enabled = false;
    }
}
