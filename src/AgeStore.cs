/*
 * Gates an action behind a small sum: a question of two random digits is drawn on enable or in
 * OnShow, number buttons build an answer of up to two digits, and erase steps back one digit.
 * numberOftime counts the entered digits and previousNumber keeps the first one for erase.
 * OnClickAccept compares the answer and, on a match, sends the method name held on
 * HKMonoDevelopSingleton to its stored object if one is set. In both cases it then shrinks and
 * hides the pop-up.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class AgeStore : MonoBehaviour {
	
	public GameObject popUp;
	public EasyFontTextMesh showNumberFirst;
	public EasyFontTextMesh showNumberSecond;
	public EasyFontTextMesh showAnswer;
	private int firstNumber;
	private int secondNumber;
	private int answer;
	private int numberOftime;
	private string previousNumber;
	private string showAnswerValue;
	
	void OnEnable()
	{
		numberOftime = 0;
		showAnswer.Text = "?";
		answer = 0;
		firstNumber = 0;
		secondNumber = 0;
		// Random.Range with ints excludes the upper bound, so each digit is 0 to 8 and the sum is
		// 0 to 16.
		firstNumber = UnityEngine.Random.Range(0, 9);
		secondNumber = UnityEngine.Random.Range(0, 9);
		showNumberFirst.Text = firstNumber.ToString();
		showNumberSecond.Text = secondNumber.ToString();
		answer = (firstNumber + secondNumber);
	}
	    
	public void  OnShow()
	{
		showAnswerValue = string.Empty;
		numberOftime = 0;
		showAnswer.Text = "?";
		answer = 0;
		firstNumber = 0;
		secondNumber = 0;
		firstNumber = UnityEngine.Random.Range(0, 9);
		secondNumber = UnityEngine.Random.Range(0, 9);
		Debug.LogError ("show number " + firstNumber+"......"+secondNumber);
		showNumberFirst.Text = firstNumber.ToString();
		showNumberSecond.Text = secondNumber.ToString();
		answer = (firstNumber + secondNumber);
		popUp.SetActive (true);
		// Grows the pop-up from its current scale to full size over half a second.
		StartCoroutine (ScreenScaleTransform (popUp.transform, 0.5f, popUp.transform.localScale, Vector3.one));
	}
	
	
	
	public void OnClickNumber(tk2dUIItem name)
	{

		Debug.LogError("Name......"+name.ToString());
		// Unity's ToString yields the name and the type, so a button named 1 gives "1
		// (tk2dUIItem)"; any other name does nothing.
		switch (name.ToString())
		{
		case "1 (tk2dUIItem)":
			StoreValue("1");
			break;
		case "2 (tk2dUIItem)":
			StoreValue("2");
			break;
		case "3 (tk2dUIItem)":
			StoreValue("3");
			break;
		case "4 (tk2dUIItem)":
			StoreValue("4");
			break;
		case "5 (tk2dUIItem)":
			StoreValue("5");
			break;
		case "6 (tk2dUIItem)":
			StoreValue("6");
			break;
		case "7 (tk2dUIItem)":
			StoreValue("7");
			break;
		case "8 (tk2dUIItem)":
			StoreValue("8");
			break;
		case "9 (tk2dUIItem)":
			StoreValue("9");
			break;
		case "0 (tk2dUIItem)":
			StoreValue("0");
			break;
		}
	}
	    
	void StoreValue(string name)
	{
		// Only two digits are kept: the first replaces any earlier text and is saved for erase,
		// the second is appended, and later taps are dropped.
		if (numberOftime < 2) {
			if(numberOftime == 0)
			{
				showAnswerValue = name;
				previousNumber = showAnswerValue;
			}
			if(numberOftime == 1)
			{
				showAnswerValue+= name;
			}
			showAnswer.Text = showAnswerValue;
			numberOftime += 1;
		}
	}
	    
	public void OnClickErase()
	{
		if(numberOftime > 0)
		{

			if(numberOftime == 1)
			{
				showAnswer.Text = string.Empty;
				showAnswerValue = string.Empty;
			}
			// Erasing the second digit restores the saved first one; erasing the only digit leaves
			// the field blank rather than showing "?".
			if(numberOftime == 2)
			{
				showAnswer.Text = previousNumber;
				showAnswerValue = previousNumber;
				
			}
			numberOftime -= 1;

		}
	 }
	    
	public void OnClickAccept()
	{
		Debug.LogError("On click Accept....."+answer+"....."+showAnswerValue);
		// The second test accepts a leading zero, so a sum of 7 matches "7" or "07", while 12
		// matches only "12".
		if(answer.ToString() == showAnswerValue ||"0"+ answer.ToString() == showAnswerValue)
		{
			Debug.LogError("Answer is equal......");
			if(HKMonoDevelopSingleton.Instance.ageGateObject != null)
			{
				Debug.LogError("Inside1........."+HKMonoDevelopSingleton.Instance.ageGateMethod);
				if(HKMonoDevelopSingleton.Instance.ageGateMethod == "frameBuyButtonPressed"){
					HKMonoDevelopSingleton.Instance.isAgeBelow = true;
				}
				Debug.LogError("Inside1........."+HKMonoDevelopSingleton.Instance.isAgeBelow);
				HKMonoDevelopSingleton.Instance.ageGateObject.SendMessage(HKMonoDevelopSingleton.Instance.ageGateMethod);
			}
		}
		else
		{
			Debug.LogError("Answer is not equalequal......");
		}
		// Runs whether or not the answer was right: the shrink takes 0.5 s, and HidePopUp
		// deactivates the pop-up after the same delay.
		StartCoroutine (HidePopUp ());
		StartCoroutine (ScreenScaleTransform (popUp.transform, 0.5f, popUp.transform.localScale, Vector3.zero));
	}
	    
	IEnumerator ScreenScaleTransform (Transform transform, float time, Vector3 fromScale, Vector3 toScale)
	{
		var t = 0f;
		while (t < time) {
			var nt = Mathf.Clamp01 (t / time);
			// Sine easing starts fast and slows at the end; halfway through, nt of 0.5 becomes
			// about 0.71.
			nt = Mathf.Sin (nt * Mathf.PI * 0.5f);
			transform.localScale = Vector3.Lerp (fromScale, toScale, nt);
			yield return null;
			t += tk2dUITime.deltaTime;
		}
		transform.localScale = toScale;
	}
	        
	IEnumerator HidePopUp()
	{
		yield return new WaitForSeconds(0.5f);
		popUp.SetActive (false);
	}
}
