/*
 * Handles a trigger that removes balls entering it. For ball_1 to ball_9 or a cloned "manna", it
 * destroys the object, increments Controller.adc and plays poot if sound is on. It then sets
 * Controller flags: manna sets foul and mana, balls 1 to 8 set again, and in mode 0 a manna or
 * ball_9 can decide the winner from Controller.p9 and Controller.player1.
 */
using System;
using UnityEngine;

[Serializable]
public class packat : MonoBehaviour
{
	public AudioClip poot;

	public virtual void OnTriggerEnter(Collider collision)
	{
		// Names must match exactly. Any other object entering the trigger is ignored.
		if (collision.gameObject.name == "ball_1" || collision.gameObject.name == "ball_2" || collision.gameObject.name == "ball_3" || collision.gameObject.name == "ball_4" || collision.gameObject.name == "ball_5" || collision.gameObject.name == "ball_6" || collision.gameObject.name == "ball_7" || collision.gameObject.name == "ball_8" || collision.gameObject.name == "ball_9" || collision.gameObject.name == "manna(Clone)")
		{
			// Unity defers the actual destruction to the end of the frame, so the name checks
			// below still work.
			UnityEngine.Object.Destroy(collision.gameObject);
			Controller.adc++;
			if (PlayerPrefs.GetInt("sound") == 0)
			{
				GetComponent<AudioSource>().PlayOneShot(poot);
			}
			if (collision.gameObject.name == "manna(Clone)")
			{
				Controller.foul = true;
				Controller.mana = true;
				// With p9 set in mode 0, a manna going in makes the side opposite player1's value
				// win.
				if (Global.mode == 0 && Controller.p9)
				{
					if (Controller.player1)
					{
						Controller.p1win = false;
						Controller.p2win = true;
					}
					else
					{
						Controller.p1win = true;
						Controller.p2win = false;
					}
				}
			}
			else if (collision.gameObject.name == "ball_9")
			{
				// In mode 0, ball_9 with p9 unset makes the opposite side win, and with p9 set the
				// side given by player1 wins. Mode 1 sets no winner here.
				if (Global.mode == 0)
				{
					if (!Controller.p9)
					{
						if (Controller.player1)
						{
							Controller.p1win = false;
							Controller.p2win = true;
						}
						else
						{
							Controller.p1win = true;
							Controller.p2win = false;
						}
					}
					else if (Controller.player1)
					{
						Controller.p1win = true;
						Controller.p2win = false;
					}
					else
					{
						Controller.p1win = false;
						Controller.p2win = true;
					}
				}
			}
			else if (collision.gameObject.name == "ball_1" || collision.gameObject.name == "ball_2" || collision.gameObject.name == "ball_3" || collision.gameObject.name == "ball_4" || collision.gameObject.name == "ball_5" || collision.gameObject.name == "ball_6" || collision.gameObject.name == "ball_7" || collision.gameObject.name == "ball_8")
			{
				Controller.again = true;
			}
		}
	}
}
