/*
 * Shows player health as a fill bar and colors the note icons one at a time in order.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBar : MonoBehaviour
{
    public Image HealthBar;
    public Image[] Notes;

    private int currentNoteIndex = 0;
    public void UpdateHealthBar(float PlayerHealth)
    {
        // Treats 100 as full health, so a health of 75 gives a fill of 0.75.
        HealthBar.fillAmount = PlayerHealth/100;
    }

    public void ChangeCurrentNoteColor(Color newColor)
    {
        
        Notes[currentNoteIndex].color = newColor;

        
        currentNoteIndex++;

        Debug.Log(currentNoteIndex);
        Debug.Log(Notes.Length);
        
        // After the last icon is colored, every icon turns white and the next note colors the
        // first icon again. With three icons, the third call triggers the reset.
        if (currentNoteIndex >= Notes.Length)
        {
            ResetNoteColors();
            
            currentNoteIndex = 0;
        }
    }

    private void ResetNoteColors()
    {
        foreach (var note in Notes)
        {
            note.color = Color.white;

            Debug.Log("reset");
        }
    }
}
