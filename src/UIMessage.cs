/*
 * Central message display for the game scene. Update shows queued toasts through a pool of
 * UIMessageEntry slots once the scene clock reaches 5 and the newest (bottom) entry is free or has
 * finished zooming in. A new message takes the first free slot, and every other slot rises by
 * entryOffset. Error messages pick a normal or large box by length, tutorial messages reuse fixed
 * entries at preset positions, and hint dots fly from a hidden message to hintDestination.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMessage : MonoBehaviour
{
    private Queue<MessageUnion> messageQueue;
    public UnityEngine.Vector3[] messagePosition;

    public TutorialMessageEntry[] tutorialMessageEntryList;

    public TutorialMessageEntry tutorialMessageEntryWithPic;

    private const int TIME_LIMIT = 5;

    public UIMessageEntry[] messageEntryList;
    public float entryOffset;

    public UIErrorMessage errorMessageEntry;
    public UIErrorMessage bigErrorMessageEntry;

    public UIHintDot[] hintDotList;
    public Transform hintDestination;
    /// <summary>
    /// The entry shown most recently; it controls when the next queued message may appear.
    /// </summary>
    private UIMessageEntry bottomEntry;

    private void Awake()
    {
        for (int i = 0; i < this.messageEntryList.Length; i++)
        {
            this.messageEntryList[i].Hide();
        }
        this.messageQueue = new Queue<MessageUnion>();
        // Requires messageEntryList to hold at least one entry.
        this.bottomEntry = this.messageEntryList[0];
    }

    private UIHintDot GetFreeHintDot()
    {
        // Returns the first idle dot, or null when every dot is in flight.
        for (int i = 0; i < this.hintDotList.Length; i++)
        {
            if (!this.hintDotList[i].IsEnabled)
            {
                return this.hintDotList[i];
            }
        }
        return null;
    }

    public void ShowErrorMessage(string message)
    {
        UIErrorMessage entryToShow = this.errorMessageEntry;
        // Messages over 24 characters go to the big box; the other box is hidden when its IsValid
        // returns false, so only one of the two stays up.
        if (message.Length > 24)
        {
            entryToShow = this.bigErrorMessageEntry;
            if (!this.errorMessageEntry.IsValid())
            {
                this.errorMessageEntry.Hide();
            }
        }
        else if (!this.bigErrorMessageEntry.IsValid())
        {
            this.bigErrorMessageEntry.Hide();
        }
        entryToShow.Show(message);
    }

    public void ShowMessage(string message, bool showHint = false)
    {
        // Only queues the message; it is displayed later by Update.
        this.messageQueue.Enqueue(new MessageUnion(message, showHint));
    }

    public TutorialMessageEntry ShowMessage(string message, string spriteName, MessagePosition position)
    {
        TutorialMessageEntry entryWithPic = this.tutorialMessageEntryWithPic;
        entryWithPic.imgIcon.spriteName = spriteName;
        // MessagePosition values 0..4 index messagePosition, so that array needs five entries.
        entryWithPic.Show(message, this.messagePosition[(int)position]);
        return entryWithPic;
    }

    public TutorialMessageEntry ShowMessage(string message, MessageSize size, MessagePosition position)
    {
        // MessageSize values 0..2 index tutorialMessageEntryList; each call with the same size
        // reuses and returns the same entry.
        TutorialMessageEntry tutorialMessageEntry = this.tutorialMessageEntryList[(int)size];
        tutorialMessageEntry.Show(message, this.messagePosition[(int)position]);
        return tutorialMessageEntry;
    }

    public void ShowMessageHint(Vector3 startPos)
    {
        UIHintDot freeHintDot = this.GetFreeHintDot();
        if (freeHintDot != null)
        {
            // The target is the sum of the local positions of hintDestination and its parent, with
            // no rotation or scale applied; if no dot is free, the hint is dropped.
            Vector3 endPos = this.hintDestination.parent.localPosition + this.hintDestination.localPosition;
            freeHintDot.StartBezier(startPos, endPos);
        }
    }

    private void Update()
    {
        if ((MonoInstance<TimeManager>.instance.sceneTime >= TIME_LIMIT) && (this.messageQueue.Count > 0))
        {
            // The bottom entry must have finished zooming in, so queued messages appear one after
            // another rather than all in one frame.
            if (this.bottomEntry.IsValid() || this.bottomEntry.IsShowedUp())
            {
                UIMessageEntry entryToShow = null;
                for (int i = 0; i < this.messageEntryList.Length; i++)
                {
                    if (this.messageEntryList[i].IsValid())
                    {
                        entryToShow = this.messageEntryList[i];
                        break;
                    }
                }
                if (entryToShow != null)
                {
                    entryToShow.Show(messageQueue.Dequeue());
                    // Every other slot, shown or hidden, gets the rise offset, so earlier messages
                    // move up above the new one.
                    for (int j = 0; j < this.messageEntryList.Length; j++)
                    {
                        if (this.messageEntryList[j] != entryToShow)
                        {
                            this.messageEntryList[j].RiseUp(this.entryOffset);
                        }
                    }
                    this.bottomEntry = entryToShow;
                }
            }
        }
    }

    public enum MessagePosition
    {
        Center = 0,
        Top = 1,
        Right = 2,
        Left = 3,
        Bottom = 4
    }

    public enum MessageSize
    {
        Small = 0,
        Medium = 1,
        Large = 2
    }
}
