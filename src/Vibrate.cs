/*
 * Triggers a device vibration whenever Vibro is invoked.
 */
using UnityEngine;

public class Vibrate : MonoBehaviour
{
	public void Vibro(){
		Handheld.Vibrate();
	}
}
