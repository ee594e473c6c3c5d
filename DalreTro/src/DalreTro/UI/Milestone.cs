/*
 * One milestone row: updateMileStone writes the title, description and multiplier text.
 * AchievementsManager matches rows to data through the id field.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class Milestone : MonoBehaviour
    {
        public Text title;
        public Text description;
        public Text achieved;
        public string id;

        public string MILESTONE_ID { get{ return id;} }

        /// <summary>
        /// The arguments come in order name, description, multiplier text.
        /// </summary>
        public void updateMileStone(string name,string description,string achieved)
        {
            this.achieved.text = achieved;
            title.text = name;
            this.description.text = description;
        }
    
    }
}
