/*
 * Holds two GUIText references and a Transform set in the inspector, with no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class GameKitTestObjectJS : MonoBehaviour
{
    public GUIText guiTextField;
    public GUIText guiTextFieldTime;
    public Transform someTransform;

    public void Main() {}
}
