/*
 * Scores a ball hit on a target and plays out its removal. The first ball contact awards 250, 200,
 * 100 or 50 points by nearness to the centre and starts the destroy animation; FixedUpdate then
 * floats the points text and fades the material until that animation ends.
 */
using UnityEngine;

public class Target : MonoBehaviour { 
	
	public bool Hitted;
	public Transform TargetStatic;
	public Transform TargetAnimation;
	public Transform RendererHolder;
	public Transform Points;
	int PointsForTarget;
	// Use this for initialization
	void Start () 
	{
		Points.gameObject.active = false;
		RendererHolder.renderer.sharedMaterial.color = new Color(0.5f, 0.5f, 0.5f, 1);
		TargetAnimation.gameObject.SetActiveRecursively(false);
	}
	
	void OnTriggerStay(Collider other) 
	{
		if(!Hitted)
			CheckIfTarget(other);
    }
	
	void OnTriggerEnter(Collider other) 
	{
		// A child TargetCollider forwards its own trigger entry here through SendMessage.
		if(!Hitted)
			CheckIfTarget(other);
    }
	
	void CheckIfTarget(Collider other)
	{
		if(KickBall.instance.ball == other.transform)
		{
			Sounds.instance.PlayTargetHitSound();
			Hitted = true;
			
			// Measured in the z-y plane, so the ball's x offset is ignored.
			float dist = Vector2.Distance(new Vector2(transform.position.z, transform.position.y), new Vector2(KickBall.instance.ball.transform.position.z, KickBall.instance.ball.transform.position.y));
			
			// Limits scale by localScale.x/0.8: at scale 0.8 they apply as written, at 1.6 each
			// doubles. The first limit passed wins.
			if(dist < 0.03677600000000014 * (transform.localScale.x/0.8f))
			{
				UI.instance.AddPoints(250);
				PointsForTarget = 250;
			}
			else if(dist < 0.07020999999999988 * (transform.localScale.x/0.8f))
			{
				UI.instance.AddPoints(200);
				PointsForTarget = 200;
			}
			else if(dist < 0.11020999999999992 * (transform.localScale.x/0.8f))
			{
				UI.instance.AddPoints(100);
				PointsForTarget = 100;
			}
			else
			{
				UI.instance.AddPoints(50);
				PointsForTarget = 50;
			}
			Destroy(TargetStatic.gameObject);
			TargetAnimation.gameObject.SetActiveRecursively(true);
			TargetAnimation.animation.Play("destroy");
		}
	}
	
	void FixedUpdate () 
	{
		if(Hitted)
		{
			Points.gameObject.active = true;
			SpriteText st = Points.GetComponent<SpriteText>();
			st.Text = PointsForTarget.ToString();
			Points.transform.position += new Vector3(0, 1 * Time.deltaTime, 0);
			// Alpha falls 0.02 per fixed step, reaching 0 after 50 steps.
			RendererHolder.renderer.sharedMaterial.color = RendererHolder.renderer.sharedMaterial.color - new Color(0, 0, 0, 0.02f);
			
			if(!TargetAnimation.gameObject.animation.isPlaying)
			{
				// The material is shared, so it is reset to opaque grey before destruction rather
				// than left faded for other renderers using it.
				RendererHolder.renderer.sharedMaterial.color = new Color(0.5f, 0.5f, 0.5f, 1);
				Destroy(gameObject);
			}
		}
	}
}
