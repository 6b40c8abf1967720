/*
 * Destroys its GameObject once the summed Time.deltaTime exceeds the 0.2 second timer.
 */
using System;
using UnityEngine;

public class DestroyAfterDelay : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		this.timer -= Time.deltaTime;
		if (this.timer < 0f)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private float timer = 0.2f;
}
