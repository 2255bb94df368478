/*
 * Destroys the GameObject this component is attached to when CloseIt is called.
 */
using UnityEngine;

public class Close : MonoBehaviour
{
    public void CloseIt()
    {
        Destroy(gameObject);
    }
}
