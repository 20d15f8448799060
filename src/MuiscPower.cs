/*
 * Collects colored notes and casts a power once three have gathered. Addnotes maps IDs 1, 2 and 3
 * to blue, red and green, and for each it recolors the environment material and the UI bar. When
 * the list holds three or more notes, it compares the list position by position with three fixed
 * sequences. A match fires ShellShock, BubbleTrap or the BubbleCannon tri-shot and plays that
 * power's music cue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MuiscPower : MonoBehaviour
{
    public NotesEnum notes;
    public List<NotesEnum> selectedNotes;

    /// <summary>
    /// Order matters: red, blue, red is Shellshock, while red, blue, green is BubbleCannon.
    /// </summary>
    private readonly List<NotesEnum> Shellshock = new List<NotesEnum>() { NotesEnum.RedBubble, NotesEnum.BlueBubble, NotesEnum.RedBubble };
    private readonly List<NotesEnum> BubbleTrap = new List<NotesEnum>() { NotesEnum.GreenBubble, NotesEnum.BlueBubble, NotesEnum.GreenBubble };
    private readonly List<NotesEnum> BubbleCannon = new List<NotesEnum>() { NotesEnum.RedBubble, NotesEnum.BlueBubble, NotesEnum.GreenBubble };
    ShellShock shellShock;
    BubbleCannon bubbleCannon;
    BubbleTrap bubbleTrap;
    public EnviromentMusicChange enviromentMusicChange;
    UIBar uIBar;
    // Start is called before the first frame update
    void Start()
    {
        // Each ability and UI reference is the first matching object found in the scene at Start.
        shellShock = FindObjectOfType<ShellShock>();
        bubbleTrap =  FindObjectOfType<BubbleTrap>();
        bubbleCannon = FindObjectOfType<BubbleCannon>();
        enviromentMusicChange = FindObjectOfType<EnviromentMusicChange>();
        uIBar = FindObjectOfType<UIBar>();
    }


    public void Addnotes(int notesID)
    {
        switch (notesID) {
            case 1:
                selectedNotes.Add(NotesEnum.BlueBubble);
                enviromentMusicChange.ChangeMaterialToSkyblue();
                uIBar.ChangeCurrentNoteColor(Color.blue);
                
                break;
            case 2:
                selectedNotes.Add(NotesEnum.RedBubble);
                enviromentMusicChange.ChangeMaterialToRed();
                uIBar.ChangeCurrentNoteColor(Color.red);
                break;
            case 3:
                selectedNotes.Add(NotesEnum.GreenBubble);
                enviromentMusicChange.ChangeMaterialToGreen();
                uIBar.ChangeCurrentNoteColor(Color.green);
                break;
            // ID 0 and any unlisted value add no note but still reach the check below.
            case 0:
                break;
        
        }
        if (selectedNotes.Count >= 3)
        {
            if (CompareLists(selectedNotes, Shellshock))
            {
                shellShock.ShootBullet();
                SoundManager.Instance.Play("MUS_shellshock");
            }
            else if (CompareLists(selectedNotes, BubbleTrap))
            {
                bubbleTrap.ShootBullet();
                SoundManager.Instance.Play("MUS_bubbletrap");
            }
            else if (CompareLists(selectedNotes, BubbleCannon))
            {
                bubbleCannon.ShootTriShot();
                SoundManager.Instance.Play("MUS_bubblecannon");
            }

            // A sequence that matches nothing is cleared too, so the next note starts a fresh
            // group of three.
            selectedNotes.Clear();
        }
    }
    
    bool CompareLists(List<NotesEnum> listA, List<NotesEnum> listB)
    {
        // Lists of different lengths never match; otherwise every position must hold the same
        // note.
        if (listA.Count != listB.Count) return false;
        for (int i = 0; i < listA.Count; i++)
        {
            if (listA[i] != listB[i]) return false;
        }
        return true;
    }
}
