/*
 * Hides three assigned objects at start, then shows them and destroys this object half a second
 * after a collider tagged Player1 enters its trigger.
 */
using UnityEngine;

[System.Serializable]
public class logic : MonoBehaviour
{
    public GameObject Gun;
    public GameObject Shoot;
    public GameObject Bullet;
    // Use this for initialization
    public virtual void Start()
    {
        // Each of these fields must be assigned in the Inspector, or this call throws.
        this.Gun.SetActive(false);
        this.Shoot.SetActive(false);
        this.Bullet.SetActive(false);
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player1")
        {
            this.Gun.SetActive(true);
            this.Shoot.SetActive(true);
            this.Bullet.SetActive(true);
            // Only this object is destroyed; the three objects it just showed stay active.
            Destroy(this.gameObject, 0.5f);
        }
    }
    public virtual void Main()
    {

    }
}
