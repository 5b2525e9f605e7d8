/*
 * Keeps a kill tally and score for each animal type and mirrors them into UI Text fields. Kill
 * updates the matching entry's count and running sum and adds its per-kill points to the overall
 * score. It then refreshes the texts and, when a SocialInstance exists and the total is positive,
 * submits the score to a leaderboard.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stats : MonoBehaviour
{
    [System.Serializable]
    public class AnimalClass
    {
        [SerializeField]
        public Animal animalType;
        [SerializeField]
        public int animalScore;
        [SerializeField]
        public int animalKillCount;
        [SerializeField]
        public Text animalKillCountTxt;
        [SerializeField]
        public int animalScoreSum;
        [SerializeField]
        public Text animalScoreSumTxt;
    }
    public int score;
    public Text scoreTableTxt;
    public Text scoreScreenTxt;
    public AnimalClass[] animalEntity;
    private string prefix = "得分 ";
    
    public void Kill(Animal _animalType)
    {
        foreach (AnimalClass animal in animalEntity)
        {
            // The break means only the first entry with a matching type is updated. An unmatched
            // type changes no numbers, but the score screen text is still refreshed.
            if (animal.animalType == _animalType)
            {
                animal.animalKillCount++;
                animal.animalKillCountTxt.text = animal.animalKillCount.ToString();
                Debug.Log("animalKillCountTxt --------------" +  animal.animalKillCountTxt.text);

                // Example: an animalScore of 5 killed twice gives a sum of 10 and adds 10 to
                // score.
                animal.animalScoreSum += animal.animalScore;
                animal.animalScoreSumTxt.text = animal.animalScoreSum.ToString();
                Debug.Log("animalScoreSumTxt --------------" + animal.animalScoreSumTxt.text);

                score += animal.animalScore;
                scoreTableTxt.text = score.ToString();
                Debug.Log("scoreTableTxt --------------" + scoreTableTxt.text);
                break;
            }
        }
        // The whole running total is submitted after every kill, not just the points just gained.
        if (SocialInstance.Instance && score>0)
        {
			SocialInstance.Instance.ReportScore("YOUR_LEADERBOARD_ID",(long)score);
        }
		scoreScreenTxt.text = prefix + score.ToString();
						
    }
}
