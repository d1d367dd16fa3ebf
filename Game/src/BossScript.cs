using UnityEngine;

public class BossScript : Enemy
{

    public GameObject destroyEffect;
    public Rigidbody2D rigidbody;
    public BoxCollider2D boxcollider;

    public override void Start()
    {
        base.Start();
    }
    public override void Die()
    {
        // The achiever score rises once for each boss, as Die runs only on the killing hit.
        MonitorCentral.UpdateMonitorAchiever();

        Animator animator = GetComponent<Animator>();
        // DestroyBoss is not called here, so the death animation is what leads to the boss being
        // removed.
        animator.SetBool("Dead", true);


    }

    public void DestroyBoss()
    {
        ExplosionDestroyEffect();

        Destroy(gameObject);
    }

    private void ExplosionDestroyEffect()
    {
        //Lo instancia
        Instantiate(destroyEffect, transform.position, Quaternion.identity);
    }

    


}
