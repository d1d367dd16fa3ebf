/*
 * Aims the weapon at the mouse cursor each frame and fires projectiles on left click, with a
 * cooldown. Update rotates and flips the sprite and latches a click into boolShot; FixedUpdate
 * fires only once the cooldown has run out, then resets it to timeShot.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
    public GameObject projectile;
    public Transform shotPoint;
    public float offset;
    private float timeToNextShot;
    public float timeShot;
    private SpriteRenderer sprite;
    private bool boolShot = false;

    void Start()
    {
        sprite = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        
        Vector3 difference = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
        float rotationZ = Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(transform.rotation.x, transform.rotation.y, rotationZ + offset);

        AutoFlip();

        if (Input.GetMouseButtonDown(0))
        {
            // A click during cooldown stays latched, so it fires as soon as the timer reaches
            // zero.
            boolShot = true;
        }

    }

    private void FixedUpdate()
    {

        if (timeToNextShot <= 0)
        {
            if (boolShot)
            {
                boolShot = false;
                timeToNextShot = timeShot;
                Shoot();
            }
        }
        else
        {
            timeToNextShot -= Time.deltaTime;
        }

    }

    

    void AutoFlip()
    {

        // eulerAngles.z lies in 0 to 360, so 90 to 270 means aiming left; for example, 180 flips
        // the sprite.
        bool isFlip = transform.eulerAngles.z > 90 && transform.eulerAngles.z < 270;

        if (isFlip)
        {
            sprite.flipY = true;
        }
        else
        {
            sprite.flipY = false;
        }

        // The parent Player is told the same flip so it faces the weapon's direction.
        Player player = transform.parent.gameObject.GetComponent<Player>();

        if(player != null)
        {
            player.FlipWithWeapon(isFlip);
        }

    }

    public virtual void Shoot()
    {
        Instantiate(projectile, shotPoint.position, transform.rotation);
    }
}
