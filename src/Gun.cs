using UnityEngine;

public class gun : MonoBehaviour
{
    public Transform bulletSpawnPoint;
    public GameObject bulletPrefab;
    public float bulletSpeed = 10f;
    // Start is called before the first frame update
    void Start()
    {
        // Start overwrites any spawn pose set in the Inspector, so the muzzle offset is changed
        // here.
        bulletSpawnPoint.localPosition = new Vector3(0.105f, 0.0248f, 0f); // Set the local position
        // The 90° yaw points the spawn point's forward along the parent's +X axis.
        bulletSpawnPoint.localRotation = Quaternion.Euler(new Vector3(0f, 90f, 0f)); // Set the local rotation
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            shootBullet();
        }
    }

    void shootBullet()
    {
        GameObject bullet = Instantiate(bulletPrefab, bulletSpawnPoint.position, bulletSpawnPoint.transform.rotation);
        // The prefab needs a Rigidbody. An impulse adds bulletSpeed / mass to velocity: 10 on a
        // mass of 1 gives 10 units/s.
        bullet.GetComponent<Rigidbody>().AddForce(bulletSpawnPoint.forward * bulletSpeed, ForceMode.Impulse);
    }
}
