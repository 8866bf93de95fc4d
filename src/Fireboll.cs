/*
 * Moves a projectile forward each frame and sphere-casts ahead of it for a hit. On a hit it
 * attacks through the player, plays the explosion and deactivates. It also deactivates on its own
 * after ten seconds.
 */
using UnityEngine;

public class Fireboll : MonoBehaviour 
{
    public float power;
	public float speed = 10f;

    RaycastHit hit;
    /// <summary>
    /// Reset in OnEnable so each reactivation gets the full ten seconds.
    /// </summary>
    float timer = 10f;
    public ParticleSystem Explosion;

    void OnEnable()
    {
        timer = 10f;
    }

    void Disable()
    {
        gameObject.SetActive(false);        
    }

    void Update()
    {
        timer -= Time.deltaTime;
        if(timer <= 0)
        {
            Disable();
        }

		// Translate uses local space by default, so the local forward moves the ball along its
		// world forward.
		transform.Translate(Vector3.forward * Time.deltaTime * speed);

        // The cast has radius 1 and reaches twice this frame's travel, so a target is found before
        // the ball passes it.
        if (Physics.SphereCast(transform.position, 1f, transform.forward, out hit, Time.deltaTime * speed * 2))
		{
            Debug.Log("popali: " + hit.transform.name);
            MyPlayer.instance.Attack(hit.transform, (int)power, string.Empty, string.Empty);
            // The explosion is placed one frame's step ahead of the ball.
            Explosion.transform.position = transform.position + transform.forward * Time.deltaTime * speed;
            Explosion.Play();
            Disable();
        }
    }
}
