using UnityEngine;

public class CoinUseState : MonoBehaviour
{
	// Whether coins are being used; PlayerController turns it off when a run ends.
	public bool use;
}
