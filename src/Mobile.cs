/*
 * Moves its own object with W, A, S and D by 0.1 units per frame along its local axes. Held keys
 * add together, and since Time.deltaTime is not used, speed follows the frame rate.
 */
using UnityEngine;
public class Mobile : MonoBehaviour
{
    private Transform newTransform;

    // Use this for initialization
    void Start()
    {
        newTransform = this.gameObject.GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.W))
        {
            newTransform.Translate(Vector3.forward * 0.1f, Space.Self);
        }
        if (Input.GetKey(KeyCode.A))
        {
            newTransform.Translate(Vector3.left * 0.1f, Space.Self);
        }
        if (Input.GetKey(KeyCode.S))
        {
            newTransform.Translate(Vector3.back * 0.1f, Space.Self);
        }
        if (Input.GetKey(KeyCode.D))
        {
            newTransform.Translate(Vector3.right * 0.1f, Space.Self);
        }
    }
}
