/*
 * Queues toast panels, shows the front one at a computed height and parks the rest off screen at
 * -20, and lets a key release trigger the front toast's action. Each queue change reorders the
 * panels, creates or destroys a translucent fog cover depending on whether toasts remain, and
 * plays a paper shuffle sound. Toasts are ordered by SortingBais via ToastComparer, with insertion
 * order added to the bias. An empty queue after a removal raises UIAnimationEndedEvent.
 */
using UnityEngine;

using System.Collections;
using System.Collections.Generic;

public class ToastManager : MonoBehaviour
{
    protected TextManager textManager;
    protected List<ToastPanelBase> toastQueue;
    protected InfoPanelBase blockerPanel;
    protected SpriteBase fadeCover;
    protected ToastComparer myComparer;
    protected int sortingOrder;
    protected bool queueAction;
    protected bool fadeExists;

    public bool ShowingToasts { get { if (toastQueue.Count > 0) { return true; } else { return false; } } }

    private void Awake()
    {
        toastQueue = new List<ToastPanelBase>();
        myComparer = new ToastComparer();
    }

    /// <summary>
    /// While any key is held a pending action is only recorded; it fires on the first frame with no
    /// key down, and only once the front toast is within 3 units of its target height.
    /// </summary>
    private void Update()
    {
        if (Input.anyKey)
        {
            queueAction = true;
            return;
        }

        if (queueAction)
        {
            if (toastQueue.Count > 0)
            {
                if (Mathf.Abs(toastQueue[0].TargetYPos - toastQueue[0].transform.position.y) < 3)
                {
                    ToastAction(toastQueue[0]);
                }
            }

            queueAction = false;
        }
    }

    public void AddToastToQueue(ToastPanelBase _toastPanel)
    {
        toastQueue.Add(_toastPanel);
        // Adding a running counter to the bias makes later toasts with equal bias sort after
        // earlier ones.
        _toastPanel.SortingBais += sortingOrder;
        sortingOrder++;
        toastQueue.Sort(myComparer);
        ReorderToasts();
    }

    public void RemoveToastFromQueue(ToastPanelBase _toastPanel)
    {
        toastQueue.Remove(_toastPanel);
        _toastPanel.SetToDestroy();
        ReorderToasts();

        if (!ShowingToasts)
        {
            EventManager.AddEvent(new UIAnimationEndedEvent());
        }
    }

    public void ToastAction()
    {
        if (toastQueue.Count > 0)
        {
            if (Mathf.Abs(toastQueue[0].TargetYPos - toastQueue[0].transform.position.y) < 3)
            {
                ToastAction(toastQueue[0]);
            }
        }
    }

    public void ToastAction(ToastPanelBase _toastPanel)
    {
        _toastPanel.Action();
        ReorderToasts();
    }

    public void ReorderToasts()
    {
        // Clears any pending key action so a reorder is not followed by an action on whichever
        // toast is now in front.
        queueAction = false;

        int toastOnScreens = 1;

        int numToastsOnScreen = Mathf.Min(toastOnScreens, toastQueue.Count);
        float heightCounter = 0;
        for (int i = 0; i < numToastsOnScreen; i++)
        {
            heightCounter += toastQueue[i].Height;
        }

        // Adds one unit of gap between each pair of on-screen toasts.
        heightCounter += numToastsOnScreen - 1;

        float localCounter = 0;
        for (int i = 0; i < toastQueue.Count; i++)
        {
            if (i < numToastsOnScreen)
            {
                // Centres the on-screen block: one toast of height 4 gives heightCounter 4 and
                // target 20 - (10 - 2) - 4 - 0 = 8.
                toastQueue[i].SetTarget(20f - (10f - heightCounter / 2) - toastQueue[i].Height - localCounter);
                localCounter += toastQueue[i].Height + 1;
            }
            else
            {
                toastQueue[i].SetTarget(-20);
            }
        }

        // A front toast tied to an info panel is positioned relative to that panel instead, and
        // moved to z -12.
        if (numToastsOnScreen > 0 && toastQueue[0].InfoPanel != null)
        {
            toastQueue[0].SetTarget((toastQueue[0].InfoPanel.TargetYPos + toastQueue[0].InfoPanel.Height - (1.5f)));
            toastQueue[0].transform.position = new Vector3(toastQueue[0].transform.position.x, toastQueue[0].transform.position.y, -12f);
        }

        if (toastQueue.Count > 0)
        {
            // The fog cover is created once when toasts appear and destroyed once the queue
            // empties; fadeExists tracks which state applies.
            if (!fadeExists)
            {
                fadeExists = true;
                fadeCover = SpriteLoader.GetSpriteLoader().CreateSprite("textures/Fog", 20, 20, 40f, 20f);
                fadeCover.SetColor(new Color(1f, 1f, 1f, 0.3f), 0f);
                fadeCover.gameObject.AddComponent(typeof(BoxCollider));

                fadeCover.transform.position = new Vector3(-6, 0, -9f);
            }
        }
        else if (fadeExists)
        {
            fadeExists = false;
            fadeCover.Destroy();
        }

        EventManager.AddEvent(new AudioPaperShuffleEvent(0, Random.Range(0.3f, 0.4f)));
    }
}

public class ToastComparer : IComparer<ToastPanelBase>
{
    public ToastComparer () { }

    public int Compare(ToastPanelBase x, ToastPanelBase y)
    {
        if (!(x is ToastPanelBase))
                throw new System.ArgumentException("Object is not of type ToastPanelBase.");

        if (!(y is ToastPanelBase))
            throw new System.ArgumentException("Object is not of type ToastPanelBase.");

        // Ascending by SortingBais, so lower biases sort to the front of the queue; a null
        // argument fails the `is` test and throws.
        int val = x.SortingBais - y.SortingBais;

        return val;
    }
}
