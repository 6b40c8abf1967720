/*
 * Each frame, copies the text typed in 输入框 to the object named "name" and places that label 100
 * units left of and above the Rigidbody2D on "fq".
 */
using UnityEngine;
using UnityEngine.UI;

public class NameLabelFollower : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		this.TypedName = this.输入框.GetComponent<Text>().text;
		GameObject.Find("name").GetComponent<Text>().text = this.TypedName;
		this.BallPosition = GameObject.Find("fq").GetComponent<Rigidbody2D>().position;
		GameObject.Find("name").GetComponent<RectTransform>().position = new Vector2(this.BallPosition.x - 100f, this.BallPosition.y + 100f);
	}

	private Vector2 BallPosition;

	public GameObject 输入框;

	private string TypedName = "";
}
