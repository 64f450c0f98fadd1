// Stand-in for the NGUI UI kit's widgets: they keep their values (text, sprite, texture, fill,
// colour, alpha, depth) for the console player to print; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIRect : MonoBehaviour
{
    [Serializable]
    public class AnchorPoint { public Transform target; public float relative; public int absolute; }
    public AnchorPoint topAnchor = new AnchorPoint(), bottomAnchor = new AnchorPoint(), leftAnchor = new AnchorPoint(), rightAnchor = new AnchorPoint();
    [SerializeField] protected float mAlpha = 1;
    public virtual float alpha { get { return mAlpha; } set { mAlpha = value; } }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
    public Color color = Color.white;
    public int depth, width = 100, height = 100;
    public Pivot pivot = Pivot.Center;
    public override float alpha { get { return color.a; } set { color.a = value; } }
    /// <summary>
    /// Empty here. NGUI's version adjusts the widget's position and size to whole pixels.
    /// </summary>
    public virtual void MakePixelPerfect() { }
    public Vector2 localSize { get { return new Vector2(width, height); } }
    public void SetDimensions(int w, int h) { width = w; height = h; }
    public void MarkAsChanged() { }
    /// <summary>
    /// The corners are always centred on the origin here, whatever pivot says. NGUI offsets them by
    /// the pivot.
    /// </summary>
    public Vector3[] localCorners { get { return new[] { new Vector3(-width / 2f, -height / 2f), new Vector3(-width / 2f, height / 2f), new Vector3(width / 2f, height / 2f), new Vector3(width / 2f, -height / 2f) }; } }
}

public class UIFont : MonoBehaviour { }

public class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }
    public string text = "";
    public int fontSize = 20;
    public Overflow overflowMethod;
    public Color effectColor = Color.black;
    public UIFont bitmapFont;
    public int spacingX, spacingY;
    public void SetFont(UIFont font) { bitmapFont = font; }
    /// <summary>
    /// A rough size of text.Length times fontSize in width, so 5 characters at fontSize 20 give 100
    /// by 20. NGUI measures the font's glyphs instead.
    /// </summary>
    public Vector2 printedSize { get { return new Vector2(text.Length * fontSize, fontSize); } }
}

public class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
    public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }
    public Type type;
    public FillDirection fillDirection;
    public float fillAmount = 1;
}

public class UISpriteData { public string name = ""; public int x, y, width, height; }
public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();
    public UISpriteData GetSprite(string name) { return spriteList.FirstOrDefault(s => s.name == name); }
}

public class UISprite : UIBasicSprite
{
    public string spriteName = "";
    public UIAtlas atlas;
    public UISpriteData GetAtlasSprite() { return atlas != null ? atlas.GetSprite(spriteName) : null; }
}

public class UI2DSprite : UIBasicSprite { public Sprite sprite2D; }

public class UITexture : UIBasicSprite { public Texture mainTexture; }

public class UIPanel : UIRect
{
    public int depth;
    public Vector2 clipOffset;
    public Vector4 baseClipRegion = new Vector4(0, 0, 400, 300);
    public Vector2 GetViewSize() { return new Vector2(baseClipRegion.z, baseClipRegion.w); }
}


public class UIStretch : MonoBehaviour { public Camera uiCamera; }

public class UIGrid : MonoBehaviour
{
    public enum Arrangement { Horizontal, Vertical }
    public Arrangement arrangement;
    public float cellWidth = 200, cellHeight = 200;
    public int maxPerLine;
    public bool hideInactive = true, sorted, repositionNow;

    public BetterList<Transform> GetChildList()
    {
        BetterList<Transform> list = new BetterList<Transform>();
        foreach (Transform t in transform)
            if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
        if (sorted) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        return list;
    }

    /// <summary>Lays the children out by cell size, maxPerLine to a line.</summary>
    public void Reposition()
    {
        repositionNow = false;
        BetterList<Transform> list = GetChildList();
        for (int i = 0; i < list.size; i++)
        {
            int line = maxPerLine > 0 ? i / maxPerLine : 0, pos = maxPerLine > 0 ? i % maxPerLine : i;
            list[i].localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * pos, -cellHeight * line, list[i].localPosition.z)
                : new Vector3(cellWidth * line, -cellHeight * pos, list[i].localPosition.z);
        }
    }
    void Start() { Reposition(); }
    void Update() { if (repositionNow) Reposition(); }
}

public class BetterList<T> : List<T>
{
    public int size { get { return Count; } }
}

/// <summary>
/// Every method here is empty, so nothing scrolls or moves. NGUI's versions reposition the content
/// and the scroll bars.
/// </summary>
public class UIScrollView : MonoBehaviour
{
    public void ResetPosition() { }
    public void OnScrollBar() { }
    public void UpdatePosition() { }
    public void UpdateScrollbars(bool recalculateBounds) { }
    public void SetDragAmount(float x, float y, bool updateScrollbars) { }
}

public class UIProgressBar : UIWidgetContainer
{
    public UIWidget foregroundWidget;
    [SerializeField] protected float mValue = 1;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public float value
    {
        get { return mValue; }
        set { if (mValue == value) return; mValue = value; EventDelegate.Execute(onChange); }
    }
    public void ForceUpdate() { }
}
public class UISlider : UIProgressBar { public float sliderValue { get { return value; } set { this.value = value; } } }
public class UIScrollBar : UIProgressBar { public float barSize = 1; }

public class UIWidgetContainer : MonoBehaviour { }

public class UIToggle : UIWidgetContainer
{
    public int group;
    [SerializeField] bool mValue;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public bool value
    {
        get { return mValue; }
        set
        {
            if (mValue == value) return;
            mValue = value;
            if (value && group != 0)
                foreach (UIToggle t in Engine.AllObjects().SelectMany(g => g.GetComponents<UIToggle>()))
                    if (t != this && t.group == group) t.value = false;
            EventDelegate.Execute(onChange);
        }
    }
}

public class UIInput : UIWidgetContainer
{
    public string value = "";
    public UILabel label;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
}

public class UIButtonColor : UIWidgetContainer
{
    public GameObject tweenTarget;
    public Color defaultColor = Color.white;
    void Awake() { if (tweenTarget == null) tweenTarget = gameObject; }
}

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string normalSprite = "";
    public bool isEnabled = true;
    void OnClick() { if (isEnabled) EventDelegate.Execute(onClick); }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public object parameter;
    public VoidDelegate onClick;
    public BoolDelegate onPress;
    void OnClick() { if (onClick != null) onClick(gameObject); }
    void OnPress(bool pressed) { if (onPress != null) onPress(gameObject, pressed); }
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener l = go.GetComponent<UIEventListener>();
        return l != null ? l : go.AddComponent<UIEventListener>();
    }
}

public class UIEventTrigger : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();
    void OnClick() { EventDelegate.Execute(onClick); }
}

public class UICenterOnChild : MonoBehaviour
{
    public GameObject centeredObject;
    public void Recenter() { }
    public void CenterOn(Transform target) { centeredObject = target.gameObject; }
}

public class UICenterOnClick : MonoBehaviour
{
    void OnClick()
    {
        UICenterOnChild center = GetComponentInParent<UICenterOnChild>();
        if (center != null) center.CenterOn(transform);
    }
}

public class UIDragDropContainer : MonoBehaviour { public Transform reparentTarget; }

/// <summary>A drag that ends on surface: the item moves into the surface's drop container.</summary>
public class UIDragDropItem : MonoBehaviour
{
    public bool cloneOnDrag;
    protected virtual void OnDragDropStart() { }
    protected virtual void OnDragDropRelease(GameObject surface)
    {
        UIDragDropContainer container = surface == null ? null : surface.GetComponentInParent<UIDragDropContainer>();
        if (container != null)
        {
            transform.parent = container.reparentTarget != null ? container.reparentTarget : container.transform;
            transform.localPosition = Vector3.zero;
        }
        if (surface != null) surface.SendMessage("OnDrop", gameObject, SendMessageOptions.DontRequireReceiver);
    }
}

public static class RealTime
{
    public static float time { get { return Time.realtimeSinceStartup; } }
}

public class UICamera : MonoBehaviour
{
    public static Camera currentCamera;
    void Awake() { currentCamera = GetComponent<Camera>(); }
    public static Vector2 lastTouchPosition;
}

public static class NGUITools
{
    public static AudioSource PlaySound(AudioClip clip) { return PlaySound(clip, 1, 1); }
    public static AudioSource PlaySound(AudioClip clip, float volume) { return PlaySound(clip, volume, 1); }
    /// <summary>
    /// This plays nothing and returns null. NGUI plays the clip and returns the AudioSource it
    /// used.
    /// </summary>
    public static AudioSource PlaySound(AudioClip clip, float volume, float pitch) { return null; }
    public static T AddMissingComponent<T>(GameObject go) where T : Component
    {
        T c = go.GetComponent<T>();
        return c != null ? c : go.AddComponent<T>();
    }
    public static BoxCollider AddWidgetCollider(GameObject go) { return AddMissingComponent<BoxCollider>(go); }
    public static void UpdateWidgetCollider(GameObject go) { }
    public static void MakePixelPerfect(Transform t) { }
}
