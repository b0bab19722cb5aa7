/*
 * Fills up to seven labels with monster names and counts taken from a hashtable.
 */
using UnityEngine;
using System.Collections;
using Assets.GameLogic.Data;
using Assets.GameLogic.GameModules.CharacterModule;

public class MonsterTable : MonoBehaviour 
{
	public UILabel[] monsters = new UILabel[7];

	// Use this for initialization
	void Start () 
    {
	}

    /// <summary>
    /// Clears every label first. Keys must be boxed shorts and values boxed ints, or the casts
    /// throw InvalidCastException. Entries past the last label are skipped, Hashtable gives no
    /// fixed order, and a count of 3 makes a line ending in x3.
    /// </summary>
    public void ResetUI(System.Collections.Hashtable monsterTable)
    {
        foreach (UILabel label in monsters)
        {
            if (label != null)
                label.text = string.Empty;
        }

        int index = 0;
        foreach(System.Collections.DictionaryEntry enter in monsterTable)
        {
            short monsterId = (short)enter.Key;
            int count = (int)enter.Value;

            MonsterData data = CharacterManager.Instance.GetMonsterData(monsterId);

            if(index < monsters.Length && monsters[index] != null)
            {
                monsters[index].text = string.Format("{0}x{1}", data.name, count);
            }

            ++index;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
