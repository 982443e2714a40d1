using System;
using UnityEngine;

/// <summary>
/// Works out the player's age from the birth year and month chosen on the age buttons (HKAge). Under
/// 13 sets isAgeBelow on the singleton, 13 or more clears it.
/// </summary>
public class HKAgeGate : MonoBehaviour
{
	public string selectAge;

	public string selectMonth;

	public void DiffenceinYear()
	{
		// The month counts only once a year is chosen. Before the birth month the last year is not full.
		if (string.IsNullOrEmpty(selectAge)) {
			return;
		}
		DateTime today = DateTime.Today;
		int age = today.Year - int.Parse(selectAge);
		if (!string.IsNullOrEmpty(selectMonth) && int.Parse(selectMonth) > today.Month) {
			age--;
		}
		HKMonoDevelopSingleton.Instance.isAgeBelow = age < 13;
		Debug.Log("Age " + age + ", isAgeBelow " + HKMonoDevelopSingleton.Instance.isAgeBelow);
	}

	public void MonthAssign()
	{
		DiffenceinYear();
	}
}
