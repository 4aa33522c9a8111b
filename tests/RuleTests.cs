/*
 * Checks the rules the scenes rest on: StateDeterminant.Determine picks the next relative to play
 * from saved PlayerPrefs, and each relative's quiz word leads to its own answer and customisation.
 * Each case clears or seeds PlayerPrefs first, because only saved keys decide the outcome.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests : Play
{
    /// <summary>
    /// The order Determine follows; the words array in the second test pairs with it by index.
    /// </summary>
    static readonly string[] order = { "Mother", "Father", "MotherGrandma", "MotherGrandpa", "FatherGrandma", "FatherGrandpa", "Brother", "Sister", "RightCousin", "LeftCousin", "RightUncle", "LeftAunt", "RightAunt" };

    /// <summary>
    /// Requires that Determine chose an unlock test and returns its tier from test_parentID.
    /// </summary>
    static int UnlockTier()
    {
        StateDeterminant determinant = new StateDeterminant();
        determinant.Determine();
        Assert.True(determinant.unlocktest);
        return determinant.test_parentID;
    }

    [Fact]
    public void DetermineTakesEachUnplayedRelativeInOrderThenTheOuterUnlockTest()
    {
        // A relative saved as "null" is due; once every earlier one holds another word, Determine
        // names the next.
        foreach (string relative in order)
        {
            Save(relative, "null");
        }
        foreach (string relative in order)
        {
            StateDeterminant determinant = new StateDeterminant();
            determinant.Determine();
            Assert.False(determinant.unlocktest);
            Assert.Equal(relative, determinant.Parent_To_Play);
            Save(relative, "played");
        }
        Assert.Equal(3, UnlockTier());

        PlayerPrefs.DeleteAll();
        // Mother, Father and both grandmas played give tier 2; only the parents give tier 1, and
        // unsaved relatives are never picked to play.
        Save("Mother", "played", "Father", "played", "MotherGrandma", "played", "FatherGrandma", "played");
        Assert.Equal(2, UnlockTier());

        PlayerPrefs.DeleteAll();
        Save("Mother", "played", "Father", "played");
        Assert.Equal(1, UnlockTier());
    }

    [Fact]
    public void EachRelativeReachesItsOwnQuizAndCustomisation()
    {
        string[] words = { "妈妈", "爸爸", "外婆", "外公", "奶奶", "爷爷", "哥哥", "妹妹", "表哥", "表妹", "叔叔", "阿姨", "姑姑" };
        for (int i = 0; i < order.Length; i++)
        {
            PlayerPrefs.DeleteAll();
            // Only this relative is "null", so the quiz asks for it, and its customisation's first
            // question repeats the same word.
            Save("Gender", "Male", order[i], "null");
            Load("FamilyMemberQuiz");
            Tap(words[i]);
            Assert.Equal(order[i] + "Ans", Line(order[i] + "Ans"));
            MonoBehaviour.RunFrames();
            Tap("successButton");
            MonoBehaviour.RunFrames();
            Assert.Contains(words[i], Line("Question1Text"));
        }
    }
}
