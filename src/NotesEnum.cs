/// <summary>
/// The three flute notes that make up a melody.
/// </summary>
public enum NotesEnum
{
    RedBubble,
    BlueBubble,
    GreenBubble
}
