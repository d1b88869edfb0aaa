/*
 * Prints a completion message when an object tagged "car" collides with this object.
 */
using UnityEngine;

[System.Serializable]
public class finish : MonoBehaviour
{
    public virtual void OnCollisionEnter(Collision otherObject)
    {
        if (otherObject.gameObject.tag == "car")
        {

            print("oyun tamamlandi");
        }
    }
}
