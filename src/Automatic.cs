/*
 * Fires bullet prefabs from shootingPos in the direction the weapon faces. Awake hooks Shoot to
 * the ShootBtn button, which fires on every click with no cooldown and then briefly slows time.
 * FixedUpdate adds the fixed step to timerToShoot and, while the parent is on layer 9, calls
 * ShootBoot, which fires only once that timer reaches shootingSpeed. Both paths reset the same
 * timer, so a button shot also delays the next automatic one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Automatic : Weapon
{
    public int bullets;
    /// <summary>
    /// Seconds between ShootBoot shots, compared against timerToShoot; Shoot never checks it.
    /// </summary>
    public float shootingSpeed;
    public float recoil;
    public float bulletSpeed;

    public Transform shootingPos;
    private float timerToShoot;


    private Rigidbody2D parentRb;


    public string pref = string.Empty;

    public void Awake()
    {

        Button shootingBtn = GameObject.FindGameObjectWithTag("ShootBtn").GetComponent<Button>();
        shootingBtn.onClick.AddListener(Shoot);



    }

    void FixedUpdate()
    {
        parentRb = transform.parent.GetComponent<Rigidbody2D>();
        timerToShoot += Time.deltaTime;

        if (transform.parent.gameObject.layer == 9)
        {
            ShootBoot();
        }



    }

    public void Shoot()
    {

        

            timerToShoot = 0;

            // pref is appended to the resource path, so a pref of "2" loads "Weapons/Bullet2".
            GameObject bulletClone = Instantiate(Resources.Load("Weapons/Bullet" + pref)) as GameObject;

        bulletClone.transform.position = shootingPos.position;



            Rigidbody2D bulletCloneRb = bulletClone.GetComponent<Rigidbody2D>();
            // Keeps the new bullet from colliding with this weapon's own collider at the muzzle.
            Physics2D.IgnoreCollision(bulletCloneRb.GetComponent<Collider2D>(), GetComponent<Collider2D>());

            // A negative x scale means the weapon is mirrored, so the force is flipped to push the
            // bullet the other way.
            if (transform.localScale.x > 0)
            {
                bulletCloneRb.AddForce(transform.right * bulletSpeed);
            }
            else
            {
                bulletCloneRb.AddForce(-transform.right * bulletSpeed);
            }

            Vector3 vectorToTarget = bulletClone.transform.position - transform.right * bulletSpeed;
            float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
            Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
            bulletCloneRb.transform.rotation = q;

            StartCoroutine(ISlowTime());
      
       

    }
    public void ShootBoot()
    {
        // Example: with shootingSpeed 0.5 and a 0.02 second fixed step, a shot fires every 25
        // physics steps.
        if (timerToShoot >= shootingSpeed)
        {
            timerToShoot = 0;

            GameObject bulletClone = Instantiate(Resources.Load("Weapons/Bullet" + pref)) as GameObject;

            bulletClone.transform.position = shootingPos.position;



            Rigidbody2D bulletCloneRb = bulletClone.GetComponent<Rigidbody2D>();
            Physics2D.IgnoreCollision(bulletCloneRb.GetComponent<Collider2D>(), GetComponent<Collider2D>());

            if (transform.localScale.x > 0)
            {
                bulletCloneRb.AddForce(transform.right * bulletSpeed);
            }
            else
            {
                bulletCloneRb.AddForce(-transform.right * bulletSpeed);
            }

            Vector3 vectorToTarget = bulletClone.transform.position - transform.right * bulletSpeed;
            float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
            Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
            bulletCloneRb.transform.rotation = q;



        }
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so at a time scale of 0.3 the 0.3 second wait lasts about
    /// one real second before normal speed returns.
    /// </summary>
    IEnumerator ISlowTime()
    {
        Time.timeScale = 0.3f;
        yield return new WaitForSeconds(0.3f);
        Time.timeScale = 1;
    }
}
