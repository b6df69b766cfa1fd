using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class UITests : Scene
{
    static readonly PointerEventData.InputButton Left = PointerEventData.InputButton.Left;
    M_VerticalScrollRect scroll;
    RectTransform viewport, content;
    readonly List<int> reported = new List<int>();
    readonly HashSet<RectTransform> made = new HashSet<RectTransform>();

    // As a scene holds it: a canvas, a 500 high viewport with the scroll, its content anchored and
    // pivoted at the top with a layout group (spacing 10), and a row prototype 164 high.
    void MakeScroll()
    {
        var canvas = (RectTransform)new GameObject("Canvas", typeof(RectTransform)).transform;
        canvas.sizeDelta = new Vector2(1080, 1920);
        canvas.position = new Vector3(540, 960);
        var view = new GameObject("Viewport", typeof(RectTransform));
        view.SetActive(false);
        viewport = (RectTransform)view.transform;
        viewport.SetParent(canvas, false);
        viewport.sizeDelta = new Vector2(400, 500);
        content = (RectTransform)new GameObject("Content", typeof(RectTransform)).transform;
        content.SetParent(viewport, false);
        content.anchorMin = new Vector2(0, 1);
        content.anchorMax = Vector2.one;
        content.pivot = new Vector2(0.5f, 1);
        content.gameObject.AddComponent<VerticalLayoutGroup>().spacing = 10;
        var item = (RectTransform)new GameObject("Item", typeof(RectTransform)).transform;
        item.sizeDelta = new Vector2(400, 164);
        scroll = view.AddComponent<M_VerticalScrollRect>();
        scroll.viewport = viewport;
        scroll.content = content;
        scroll.Item = item;
        view.SetActive(true);
        scroll.OnDataChanged(row =>
        {
            row.Item.gameObject.name = row.dataIndex.ToString();
            reported.Add(row.dataIndex);
            made.Add(row.Item);
        });
        scroll.ItemNum = 50;
        Engine.Frame();
    }

    // The top of a row (or of the content) above the viewport's top.
    float Top(RectTransform r) => r.position.y + r.rect.yMax - (viewport.position.y + viewport.rect.yMax);

    List<RectTransform> Rows() => Enumerable.Range(0, content.childCount).Select(i => (RectTransform)content.GetChild(i)).ToList();

    int[] Visible() => Rows().Where(r => Top(r) > -499.5f && Top(r) - r.rect.height < -0.5f).Select(Index).ToArray();

    static int Index(RectTransform row) => int.Parse(row.gameObject.name);

    // Where the list is scrolled to: the first data row's top above the viewport's top.
    float Scrolled() => Top(Rows()[0]) + 174 * Index(Rows()[0]);

    readonly List<float> track = new List<float>();

    void Step()
    {
        Engine.Frame();
        track.Add(Scrolled());
    }

    List<float> Steps() => track.Zip(track.Skip(1), (a, b) => b - a).ToList();

    // Moves the pointer dy over the frames, holds it still for the hold frames, then lets go.
    void Drag(float dy, int frames, int hold = 0, PointerEventData.InputButton button = PointerEventData.InputButton.Left)
    {
        var e = new PointerEventData { button = button, position = new Vector2(540, 900) };
        scroll.OnBeginDrag(e);
        for (int i = 0; i < frames + hold; i++)
        {
            if (i < frames) e.position += new Vector2(0, dy / frames);
            scroll.OnDrag(e);
            Step();
        }
        scroll.OnEndDrag(e);
    }

    [Fact]
    public void ButtonRunsEveryAddedPointerActionAndItsClick()
    {
        var calls = new List<string>();
        var button = new GameObject("Button", typeof(RectTransform)).AddComponent<M_Button>();
        button.AddPointerDown(() => calls.Add("down A"));
        button.AddPointerDown(() => calls.Add("down B"));
        button.AddPointerUp(() => calls.Add("up"));
        button.onClick.AddListener(() => calls.Add("click"));
        Engine.Frame();

        var e = new PointerEventData { button = Left };
        button.OnPointerDown(e);
        Engine.Frame();
        button.OnPointerUp(e);
        button.OnPointerClick(e);
        Assert.Equal(new[] { "down A", "down B", "up", "click" }, calls);
    }

    [Fact]
    public void EventTriggerListenerHandsEachEventToTheLastHandlerSet()
    {
        var calls = new List<string>();
        var listener = new GameObject("Trigger", typeof(RectTransform)).AddComponent<M_EventTriggerListener>();
        var e = new PointerEventData { button = Left, position = new Vector2(3, 4) };
        listener.OnPointerDown(e);
        listener.OnBeginDrag(e);
        listener.OnEndDrag(e);

        listener.AddListenerDown(() => calls.Add("old down"));
        listener.AddListenerDown(() => calls.Add("down"));
        listener.AddListenerUP(() => calls.Add("up"));
        listener.AddListenerBeginDrag(d => calls.Add("begin " + d.position.y));
        listener.AddListenerDrag(d => calls.Add("drag " + d.position.y));
        listener.AddListenerEndDrag(d => calls.Add("end " + d.position.y));
        listener.OnPointerDown(e);
        listener.OnBeginDrag(e);
        e.position = new Vector2(3, 9);
        listener.OnDrag(e);
        Engine.Frame();
        listener.OnEndDrag(e);
        listener.OnPointerUp(e);
        Assert.Equal(new[] { "down", "begin 4", "drag 9", "end 9", "up" }, calls);
    }

    [Fact]
    public void ScrollFillsTheViewportAndShowsLaterRowsAsItIsDraggedUp()
    {
        MakeScroll();
        Assert.Equal(ContentSizeFitter.FitMode.PreferredSize, content.GetComponent<ContentSizeFitter>().verticalFit);
        Assert.NotNull(content.GetComponent<VerticalLayoutGroup>());
        Assert.Equal(new[] { 0, 1, 2 }, reported.Take(3));
        Assert.Equal(new[] { 0, 1, 2 }, Visible());

        Drag(300, 20, 30);
        Assert.Equal(300, Scrolled(), 1);
        Engine.Run(0.5f);
        Assert.Equal(new[] { 1, 2, 3, 4 }, Visible());
        Drag(600, 30, 30);
        Engine.Run(0.5f);
        Assert.Equal(new[] { 5, 6, 7, 8 }, Visible());
    }

    [Fact]
    public void ScrollReusesRowsLeavingEitherEndForTheNextDataIndices()
    {
        MakeScroll();
        Drag(2000, 100, 30);
        Engine.Run(0.5f);
        Assert.Equal(new[] { 11, 12, 13, 14 }, Visible());
        // Rows that left the top were reused at the bottom, in order, with a spare row at each end.
        Assert.Equal(new[] { 10, 11, 12, 13, 14, 15 }, Rows().Select(Index));
        Assert.Equal(Enumerable.Range(0, 16), reported.Distinct());
        Assert.Equal(reported.OrderBy(i => i), reported);
        Assert.InRange(made.Count, 4, 7);

        // Back up: rows dropped at the bottom come back on top with the earlier indices, and the
        // rows on screen never jump while rows move between the ends.
        reported.Clear();
        Drag(-1700, 100, 30);
        Engine.Run(0.5f);
        Assert.Equal(new[] { 1, 2, 3, 4 }, Visible());
        Assert.Equal(reported.OrderByDescending(i => i), reported);
        Assert.Equal(0, reported.Last());
        Assert.InRange(made.Count, 4, 7);
        Assert.All(Steps(), d => Assert.InRange(d, -25, 25));
    }

    [Fact]
    public void ScrollSpringsBackAtTheFirstAndLastDataRows()
    {
        MakeScroll();
        Drag(-200, 10);
        Assert.Equal(-200, Top(content), 0);
        Engine.Run(0.1f);
        var springing = Top(content);
        Assert.InRange(springing, -150, -20);
        scroll.SetLateUpdateState(false);  // holds it where it is
        Engine.Run(1);
        Assert.Equal(springing, Top(content));
        scroll.SetLateUpdateState(true);
        Engine.Run(1);
        Assert.Equal(0, Top(content), 1);
        Assert.Equal(new[] { 0, 1, 2 }, Visible());

        // Flung past the last row: it glides, then springs back so row 49 ends at the bottom.
        Drag(8500, 300);
        Engine.Run(2);
        Assert.Equal(new[] { 47, 48, 49 }, Visible());
        var last = Rows().Last();
        Assert.Equal(-500, Top(last) - last.rect.height, 1);
        Assert.Equal(49, reported.Max());
    }

    [Fact]
    public void ScrollStartsANewListFromRowZeroEachTimeItemNumIsSet()
    {
        MakeScroll();
        Drag(1200, 60, 30);
        Engine.Run(0.5f);
        // A shorter list, dragged past its end, springs back to its top; a longer one scrolls on.
        foreach (var (count, visible) in new[] { (2, new[] { 0, 1 }), (30, new[] { 17, 18, 19, 20 }) })
        {
            reported.Clear();
            scroll.ItemNum = count;
            Engine.Run(0.1f);
            // The new rows are reported from 0 and shown at the list's top.
            Assert.Equal(Enumerable.Range(0, reported.Count), reported);
            Assert.Equal(Enumerable.Range(0, System.Math.Min(count, 3)), Visible());
            Drag(count * 100, 30, 30);
            Engine.Run(2);
            Assert.Equal(visible, Visible());
        }
    }

    [Fact]
    public void ScrollGlidesAfterAFlingUntilHeldOrTurnedOffAndIgnoresOtherButtons()
    {
        MakeScroll();
        var e = new PointerEventData { button = Left, position = new Vector2(540, 900) };
        // A right-button drag, during a left press or a glide, is ignored.
        scroll.OnBeginDrag(e);
        Drag(-400, 10, 0, PointerEventData.InputButton.Right);
        Assert.Equal(0, Scrolled(), 1);
        for (int i = 0; i < 5; i++)
        {
            e.position += new Vector2(0, 60);
            scroll.OnDrag(e);
            Step();
        }
        scroll.OnEndDrag(e);
        track.Clear();
        for (int i = 0; i < 20; i++) Step();
        Drag(-400, 10, 0, PointerEventData.InputButton.Right);
        for (int i = 0; i < 10; i++) Step();
        var steps = Steps();
        Assert.True(steps[0] > 20 && steps.Zip(steps.Skip(1), (a, b) => b < a && b > 0).All(x => x));

        // Holding the list stops the glide; so does SetLateUpdateState(false), which also stops
        // the recycling.
        Drag(0, 0, 1);
        var held = Scrolled();
        Engine.Run(0.5f);
        Assert.Equal(held, Scrolled(), 1);

        Drag(300, 5);
        Engine.Run(0.1f);
        scroll.SetLateUpdateState(false);
        var stopped = Scrolled();
        var count = reported.Count;
        Engine.Run(1);
        Assert.Equal(stopped, Scrolled());
        Drag(600, 30);
        Assert.Equal(count, reported.Count);
    }
}
