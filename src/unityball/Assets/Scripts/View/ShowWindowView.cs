/*
 * A MonoBehaviour with only an empty public constructor and no behaviour.
 */
using UnityEngine;

public class ShowWindowView : MonoBehaviour {
    public ShowWindowView()
    {

    }
}
