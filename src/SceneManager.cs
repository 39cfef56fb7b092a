using UnityEngine;

/// <summary>
/// Static fields survive scene loads, so lives, shield, totals and gameOver carry from level to
/// level; Start resets only the per-level counters.
/// </summary>
[System.Serializable]
public class SceneManager : MonoBehaviour
{
	 public Texture2D ShiedIcon1;
	 public Texture2D ShiedIcon2;
	 public Texture2D ShiedIcon3;
	 public Texture2D ShiedIcon4;
	 public Texture2D ShiedIcon5;
	 public Texture2D ShiedIcon6;
	 public Texture2D ShiedIcon7;
	 public Texture2D ShiedIcon8;
	 public Texture2D ShiedIcon9;
	 public Texture2D ShiedIcon10;
	 public Texture2D ShiedIcon11;
	 public Font font;
	// Score variables
	 public static float gameTime = 0.0f;
	 public static bool gameOver = false;
	 public static int elapsedTime;
	 public static int score = 0;
	 public static int ties = 0;
	 public static int turrets = 0;
	 public static int totalTies;
	 public static int totalTurrets;
	 public static int totalTime;
	 public static int totalScore;	
	 private int startTime;
	 // The totals when this level started, so each fold of this level adds its counts once.
	 private static int startTotalTies, startTotalTurrets, startTotalTime, startTotalScore;
	 
	 // allies alive counter variabels
	 public static int lives = 5;
	 public static int shield = 200;
	 public static float Ywings = 4;
	 public static float YwingTFS = 6;
	 public static float DTowers = 8;
	 public static float TieSquadronRemaining = 16;
	 
	 // sounds variables
	 public AudioClip r2Scream;
	  
	 // allies alive counter & messages
	 public Transform YwingsDestroyedMsg;
	 public Transform YwingDestroyedMsg;
	 public Transform SquadronDefeatedMsg;
	 public Transform YwingsSavedMsg;
	 public Transform TowersDestroyedMsg;	 
	 
void Awake ()
{
    // Make the game run as fast as possible
    Application.targetFrameRate = 300;
    // Truncated to whole seconds and taken when this object wakes, so elapsedTime counts from
    // scene start, not from launch.
    startTime = (int)Time.time;
}
/// <summary>
/// Lives, shield, the totals and gameOver are not reset here; a new game must reset them elsewhere.
/// </summary>
void Start ()
{
    // Default turret value
    ties = 0;
    turrets = 0;
	
	// Default timer seed value
	elapsedTime = 0;
	
	// Default score value
	score = 0;
	
	Ywings = 4;
	YwingTFS = 6;
	DTowers = 8;
	TieSquadronRemaining = 16;
	startTotalTies = totalTies; startTotalTurrets = totalTurrets; startTotalTime = totalTime; startTotalScore = totalScore;
}

// Sets the totals to those at the level's start plus this level's counts.
static void FoldTotals ()
{
	totalTies = startTotalTies + ties;
	totalTurrets = startTotalTurrets + turrets;
	totalTime = startTotalTime + elapsedTime;
	totalScore = startTotalScore + score;
}

public void LateUpdate ()
{
    // Calculate how long the player has been playing
    elapsedTime = (int)(Time.time - startTime);
    
}

// Update variables for score
public static void AddScore ()
{
  // Each tie kill is worth 100 points.
  ties++;
  score = score + 100;

}

// Update when the player dies on the Exhaust Port trench
public void L3SubtractLife()
{
      	// On the last life, this level's counts are folded into the totals and stored as a float
      	// under "HIGHSCORE". Otherwise the shield is refilled to 200.
      	lives--;
	if(lives <= 0)
		{
            FoldTotals();
		    gameOver = true;
			PlayerPrefs.SetFloat ("HIGHSCORE", totalScore);
			}
		else
			{
			shield = 200;
		}
		
	 	// The X-wing is reset even after game over. An object tagged "Xwing" must carry
	 	// scriptXwingTrench, or the next line has nothing to call.
	 	GameObject xwing = GameObject.FindWithTag("Xwing");
		scriptXwingTrench xcomp = xwing.GetComponent(typeof(scriptXwingTrench)) as scriptXwingTrench;
		xcomp.ResetXwing();	
		
}

// Update when the player dies on the Exhaust Port trench
public void L5SubtractLife()
{
      	// Same as L3SubtractLife, but the X-wing must carry scriptXwingTrench2.
      	lives--;
	if(lives <= 0)
		{
            FoldTotals();
		    gameOver = true;
			PlayerPrefs.SetFloat ("HIGHSCORE", totalScore);
			}
		else
			{
			shield = 200;
		}
		
	 	GameObject xwing = GameObject.FindWithTag("Xwing");
		scriptXwingTrench2 xcomp = xwing.GetComponent(typeof(scriptXwingTrench2)) as scriptXwingTrench2;
		xcomp.ResetXwing();	
		
}


// Update when the player is hit by laser, collision, etc
public static void SubtractLife()
{
	// Static, so hit handlers can call it without an instance. The X-wing must carry
	// scriptXwingOpen.
	lives--;
	if(lives <= 0)	
		{
            FoldTotals();
		    gameOver = true;
			PlayerPrefs.SetFloat ("HIGHSCORE", totalScore);
			}
		else
			{
			shield = 200;
		}
		
	 	GameObject xwing = GameObject.FindWithTag("Xwing");
		scriptXwingOpen xcomp = xwing.GetComponent(typeof(scriptXwingOpen)) as scriptXwingOpen;
		xcomp.ResetXwing();		
}


// SheildLevelForTaking damage Collision with Trench
public void TrenchCollisionShield ()
{
			// A collision costs 30 of 200. Six hits leave 20 and play the warning; the seventh
			// reaches -10 and costs a life.
			shield -= 30;
   // The else takes the following if, so the warning sound plays only when the hit did not cost a
   // life.
   if(shield<=0)
	{
	    L3SubtractLife();
   }
    else
		
   // play the sound if the shield goes low
   if(shield <= 20 && r2Scream) AudioSource.PlayClipAtPoint(r2Scream, transform.position);		
}

// SheildLevelForTaking damage Collision with surface
public void CollisionShield ()
{
			shield -= 30;
   if(shield<=0)
	{
	    SubtractLife();
   }
    else
		
   // play the sound if the shield goes low
   if(shield <= 20 && r2Scream) AudioSource.PlayClipAtPoint(r2Scream, transform.position);		
}

// SheildLevelForTaking damage from Turret laser hit in Trench
public void TrenchTieLaserHitShield ()
{
	// A turret laser costs 10, so a full shield lasts 20 hits.
	shield -= 10;
   if(shield<=0)
	{
	    L3SubtractLife();
   }
    else
		
   // play the sound if the shield goes low
   if(shield <= 20 && r2Scream) AudioSource.PlayClipAtPoint(r2Scream, transform.position);		
}

// SheildLevelForTaking damage from Turret laser hit in Trench
public void TrenchTieLaserHitShield2 ()
{
	shield -= 10;
   if(shield<=0)
	{
	    L5SubtractLife();
   }
    else
		
   // play the sound if the shield goes low
   if(shield <= 20 && r2Scream) AudioSource.PlayClipAtPoint(r2Scream, transform.position);		
}


// SheildLevelForTaking damage from Turret laser hit on surface
public void LaserHitShield ()
{
	shield -= 10;
   if(shield<=0)
	{
	    SubtractLife();
   }
    else
		
   // play the sound if the shield goes low
   if(shield <= 20 && r2Scream) AudioSource.PlayClipAtPoint(r2Scream, transform.position);		
}
// SheildLevelForTaking damage from Laser hit during Trench level
public void TrenchLaserHitShield ()
{
			// A laser hit costs 20. Nine hits leave 20 and the tenth costs a life.
			shield -= 20;
   if(shield<=0)
	{
	    L3SubtractLife(); 
   }
    else	
   if(shield <= 20 && r2Scream) 
	AudioSource.PlayClipAtPoint(r2Scream, transform.position);		
}

// SheildLevelForTaking damage from Laser hit during Trench level for level 5
public void TrenchLaserHitShield2 ()
{
			shield -= 20;
   if(shield<=0)
	{
	    L5SubtractLife(); 
   }
    else	
   if(shield <= 20 && r2Scream) 
	AudioSource.PlayClipAtPoint(r2Scream, transform.position);		
}


// SheildLevelForTaking damage from Laser hit during Trench level
public void TLaserHitShield ()
{
			shield -= 20;
   if(shield<=0)
	{
	    SubtractLife(); 
   }
    else	
   if(shield <= 20 && r2Scream) 
	AudioSource.PlayClipAtPoint(r2Scream, transform.position);		
}
			
void CountDown ()
{
    gameTime = gameTime + 1;

}

public void YwingKilled()
{
      	// The group message and refill to 4 happen only while the player has lives. With none
      	// left, the single-loss message shows and the counter keeps falling.
      	Ywings = Ywings - 1;
            // if no more Ywings
        if(Ywings <= 0 && lives >= 1)			

			{
	// Player is still alive, spawn a Ywings destroyed msg
	Instantiate(YwingsDestroyedMsg,transform.position,transform.rotation);
	Ywings = 4;
			}
	else		
	// spawn message for destroyed a ywing
	Instantiate(YwingDestroyedMsg,transform.position,transform.rotation);	
 
}


public void YwingTFKilled()
{
      	YwingTFS = YwingTFS - 1;
            // if no more attackers of the Ywings
        if(YwingTFS <= 0)			

			{
	// spawn a Ywings saved msg
	Instantiate(YwingsSavedMsg,transform.position,transform.rotation);
            FoldTotals();
		    // reset the TFSquadron counter
			YwingTFS = 6;						
			}
 
}

public void TFKilled()
{
      	TieSquadronRemaining = TieSquadronRemaining - 1;
            // if no more Ties in the squadron
        if(TieSquadronRemaining <= 0)			

			{
	// spawn a squadron defeated msg
	Instantiate(SquadronDefeatedMsg,transform.position,transform.rotation);
            FoldTotals();
		    // reset the TF counter
			TieSquadronRemaining = 16;						
			}
 
}

public void DTowerKilled()
{
      	DTowers = DTowers - 1;
			// Every tower adds 10000, whether or not it is the last.
			score = score + 10000;
            // if no more towers
        if(DTowers <= 0)			

			{
	Instantiate(TowersDestroyedMsg,transform.position,transform.rotation);
            FoldTotals();
		    // reset the DT counter
			DTowers = 8;						
			}
 
}

public void Win ()
{
    FoldTotals();
    // The rest of this method still runs after LoadLevel returns, so the high score is still
    // written.
    Application.LoadLevel("Level5Ending");
    PlayerPrefs.SetFloat ("HIGHSCORE", totalScore);
}
      
/// <summary>
/// Picks one of 11 icons in 20-point bands: 200 and up is icon 1, 180–199 is icon 2, down to 20–39
/// for icon 10. Below 20 is icon 11. Exactly 20 matches the "&gt;= 20" test first, so it shows icon
/// 10.
/// </summary>
void OnGUI () 
{
// Check current level of shields
        if(shield >= 200 )
			// highest shield level indicator
			GUI.DrawTexture(new Rect(10, 10, 112, 112) , ShiedIcon1);
		    else if(shield >= 180 )
			// shield level indicator
			GUI.DrawTexture(new Rect(10, 10, 112, 112) , ShiedIcon2);
			else if(shield >= 160 )
			// shield level indicator
			GUI.DrawTexture(new Rect(10, 10, 112, 112) , ShiedIcon3);
			else if(shield >= 140 )
			// shield level indicator
			GUI.DrawTexture(new Rect(10, 10, 112, 112) , ShiedIcon4);
			else if(shield >= 120 )
			// shield level indicator
			GUI.DrawTexture(new Rect(10, 10, 112, 112) , ShiedIcon5);
			else if(shield >= 100 )
			// shield level indicator
			GUI.DrawTexture(new Rect(10, 10, 112, 112) , ShiedIcon6);
			else if(shield >= 80 )
			// shield level indicator
			GUI.DrawTexture(new Rect(10, 10, 112, 112) , ShiedIcon7);
			else if(shield >= 60 )
			// shield level indicator
			GUI.DrawTexture(new Rect(10, 10, 112, 112) , ShiedIcon8);
			else if(shield >= 40 )
			// shield level indicator
			GUI.DrawTexture(new Rect(10, 10, 112, 112) , ShiedIcon9);
			else if(shield >= 20 )
			// shield level indicator
			GUI.DrawTexture(new Rect(10, 10, 112, 112) , ShiedIcon10);
		    else if(shield <= 20 )
			// lowest shield level indicator
			GUI.DrawTexture(new Rect(10, 10, 112, 112) , ShiedIcon11);

      // Drawn after the gauge so the lives number at (58,48) sits on top of the 112-pixel icon at
      // (10,10).
      GUI.skin.font = font;       // drawing the number of lives remaining
		GUI.color = Color.white;
		GUI.Label(new Rect(58,48,45,45), "" + lives);
}
}
