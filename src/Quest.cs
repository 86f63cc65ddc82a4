using System;
using UnityEngine;

/// <summary>
/// The hunt's quest: the animal to hunt (AnimalQuestNo) and its panel. The animal AI reports each
/// kill in AnimalKilledNo and asks QuestCheck.
/// </summary>
[Serializable]
public class Quest : MonoBehaviour
{
	public int AnimalQuestNo;
	public int AnimalKilledNo;
	public bool AnimalQuestShowing;
	public bool QuestOpening;
	public bool QuestComplete;
	public int QuestsCompleted;
	public GameObject QuestObj;

	/// <summary>
	/// Shows the quest panel.
	/// </summary>
	public virtual void QuestOpen()
	{
		QuestObj.SetActive(true);
		QuestOpening = true;
		AnimalQuestShowing = true;
	}

	/// <summary>
	/// The killed animal against the quest: the quest's own animal completes it.
	/// </summary>
	public virtual void QuestCheck()
	{
		if (AnimalKilledNo == AnimalQuestNo && !QuestComplete)
		{
			QuestComplete = true;
			QuestsCompleted++;
		}
	}
}
