/*
 * An empty MonoBehaviour with no fields or per-frame logic.
 */
using UnityEngine;
public class LoadingView :MonoBehaviour
{
	
}
