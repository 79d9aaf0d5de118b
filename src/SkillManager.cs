/// <summary>
/// The player's experience and level, and the passive skills learned so far (the double jump). The experience table
/// comes from the player data file (PlayerFileReader).
/// </summary>
public class SkillManager
{
    /// <summary>
    /// levelExperience[i] is the total experience at which the player reaches level i + 1 (so entry 0 is 0).
    /// </summary>
    public int[] levelExperience = new int[] { 0 };

    public int experience;
    public int Level = 1;
    public bool EnableDoubleJump;

    public void AddExperience(int amount)
    {
        experience += amount;
        while (Level < levelExperience.Length && experience >= levelExperience[Level])
        {
            Level++;
        }
    }
}
