/*
 * An empty MonoBehaviour component that declares no fields, methods or behavior.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdController : MonoBehaviour {
	
}
