using UnityEngine;
using UnityEngine.UI;

/// <summary>The battle's tips: a picture (child "pic") and a text (child "text").</summary>
public class ShowTips : MonoBehaviour
{
	public void showTips(string pic, string text)
	{
		gameObject.SetActive(true);
		transform.Find("pic").GetComponent<Image>().sprite = Resources.Load<Sprite>(pic);
		transform.Find("text").GetComponent<Text>().text = text;
	}
}
