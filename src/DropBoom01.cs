/*
 * Fires a projectile: AddBullet attaches the missile visual and gives the body a forward impulse
 * with random sideways spread. The first trigger contact spawns an explosion at the point on its
 * own collider's bounds closest to the other object, passes that position to the callback, and
 * destroys the explosion after 3 s. AddBullet must run before any trigger, because the callback
 * and explosion name come from it.
 */
using UnityEngine;

public class DropBoom01 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    public void AddBullet(string missile, string explode, DelegateHelper.DelegateVector3 callback)
    {
        ExplodeName = explode;
        ExplodeCallback = callback;

        GameObject missileGo = YHUtils.Instantiate(missile, transform);
        missileGo.transform.localPosition = Vector3.zero;
        mRigidbody = GetComponent<Rigidbody>();
        // Each shot gets a forward impulse of 40 and a random sideways impulse of -3 to 3.
        mRigidbody.AddForce(new Vector3(Random.Range(-3f, 3f), 0, 40), ForceMode.Impulse);

        Destroy(missileGo, 3.0f);
    }

    private Rigidbody mRigidbody;
    private string ExplodeName = string.Empty;
    private DelegateHelper.DelegateVector3 ExplodeCallback;
    private bool isExplode;
    private void OnTriggerEnter(Collider other)
    {
        // The flag limits it to one explosion and one callback, whatever else the projectile
        // touches afterwards.
        if (!isExplode)
        {
            isExplode = true;
            GameObject explode = YHUtils.Instantiate(ExplodeName, transform.parent);
            Vector3 explodePoint = GetComponent<Collider>().ClosestPointOnBounds(other.transform.position);
            explode.transform.position = explodePoint;
            ExplodeCallback(explode.transform.position);
            Destroy(explode, 3.0f);
        }
    }
}
