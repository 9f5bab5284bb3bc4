/*
 * A pickup that, when a collider whose root object is tagged Player enters it, extends the car's
 * magnet time through the parent MagnetManager and then destroys itself.
 */
using UnityEngine;


//金币磁铁的道具
public class MagnetItem : MonoBehaviour
{

	MagnetManager magNetScript;

    void Start()
    {
        magNetScript = this.transform.GetComponentInParent<MagnetManager>();
        
    }


    public void OnTriggerEnter(Collider other)
    {

        if (other.transform.root.tag == "Player")
        {
			magNetScript.addTime();
            this.gameObject.SetActive(false);
            Destroy(this.gameObject);

        }
    }

}
