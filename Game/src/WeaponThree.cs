/*
 * Fires a spread of three projectiles from shotPoint: one along the weapon's facing, and one each
 * turned angle degrees either way about z.
 */
using UnityEngine;

public class WeaponThree : Weapon
{
    public float angle = 20f;

    public override void Shoot()
    {
        float x = transform.rotation.eulerAngles.x;
        float y = transform.rotation.eulerAngles.y;
        float z = transform.rotation.eulerAngles.z;
        // Only z changes, turning the shots in the 2D plane. With z at 90 and angle 20, the shots
        // leave at 90, 110 and 70 degrees.
        Quaternion rotationZ1 = Quaternion.Euler(new Vector3(x, y, z + angle));
        Quaternion rotationZ2 = Quaternion.Euler(new Vector3(x, y, z - angle));

        Instantiate(projectile, shotPoint.position, transform.rotation);
        Instantiate(projectile, shotPoint.position, rotationZ1);
        Instantiate(projectile, shotPoint.position, rotationZ2);
    }
    
}
