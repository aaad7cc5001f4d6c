/*
 * Scrolls this object's material texture horizontally at speed offset units per second.
 */
using UnityEngine;

public class scroll : MonoBehaviour
{
    public float speed = 0.5F;
    void Start()

    {

    }
    void Update()
    {
        // At speed 0.5, the offset is 2 after 4 seconds.
        Vector2 offset = new Vector2(Time.time * speed, 0);
        GetComponent<Renderer>().material.mainTextureOffset = offset;
    }

}
