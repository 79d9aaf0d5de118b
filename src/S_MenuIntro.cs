/*
 * Runs a chain of Tutorial steps on the menu, one at a time, from Update. Initialize builds the
 * chain: one step on a first launch, otherwise two. StartIntro rewinds to -1. While IsEnabled is
 * true, each frame either enters the first step, advances when the current step reports
 * completion, or switches itself off once the chain is finished. ShowMessage and HideMessage drive
 * the shared message entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class S_MenuIntro : MonoBehaviour
{
    [UnityEngine.Serialization.FormerlySerializedAs("messagePosition")]
    public Vector3[] infomationPosition;
    [UnityEngine.Serialization.FormerlySerializedAs("rightArrow")]
    public UISprite rightDrit;
    [UnityEngine.Serialization.FormerlySerializedAs("messageEntry")]
    public TutorialMessageEntry infomationEntry;

    private List<Tutorial> introList;
    private int currentIndex;

    public bool IsEnabled { get; set; }

    public void HideMessage()
    {
        infomationEntry.ShowOver();
    }

    public void Initialize()
    {
        introList = new List<Tutorial>();

        if (GlobalData.firstOpenGame)
        {
            introList.Add(new OpenTutorial(GlobalStringManager.dict["intro_open_tutorial"]));
        }
        else
        {
            introList.Add(new OpenPlay(GlobalStringManager.dict["intro_open_play"]));
            introList.Add(new OpenNewWorld(GlobalStringManager.dict["intro_open_new_world"]));
        }
    }

    public void ShowMessage(string message, UIMessage.MessagePosition position)
    {
        // The MessagePosition enum value is used as an index, so infomationPosition needs one
        // entry per position value.
        infomationEntry.Show(message, infomationPosition[(int)position]);
    }

    public void StartIntro()
    {
        // -1 means the chain has not started. The next enabled Update raises it to 0 and calls
        // Enter on the first step.
        currentIndex = -1;
    }

    private void Update()
    {
        if (IsEnabled)
        {
            // The branches are tested in order: a step in progress first, then a missing or
            // finished chain, then the not-started case.
            if (introList != null && currentIndex < introList.Count && currentIndex >= 0)
            {
                if (introList[currentIndex].CheckComplete())
                {
                    introList[currentIndex].OnComplete();
                    currentIndex++;
                    if (currentIndex < introList.Count)
                        introList[currentIndex].Enter();
                }
            }
            else if (introList == null || currentIndex >= introList.Count)
            {
                IsEnabled = false;
            }
            else if (currentIndex < 0)
            {
                currentIndex++;
                if (currentIndex < introList.Count)
                    introList[currentIndex].Enter();
            }
        }
    }
}
