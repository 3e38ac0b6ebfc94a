/*
 * Makes a block breakable. Each frame it checks whether Space was pressed while the player faces
 * this block's cell. On a hit it subtracts the player's damage from its lives and tints itself
 * red. The tint fades back over about 20 frames, and the block destroys itself once its lives fall
 * below 1.
 */
using UnityEngine;

public class BlockBreaknessScript : MonoBehaviour {

    GameObject player;
    private PlayerController playerController;
    /// <summary>
    /// Green and blue tint level: 0 right after a hit, rising by 0.05 per frame and capped at 1,
    /// which means no tint.
    /// </summary>
    float redtick = 1;

    public void SetLives(int lives) {
        this._lives = lives;
    }

    public int GetLives() {
        return this._lives;
    }

    private int _lives = 1;

	// Use this for initialization
	void Start () {
        this.player = GameObject.FindGameObjectWithTag("Player");
        this.playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
	}
	
	// Update is called once per frame
	void Update () {
        if(this.playerController != null) {
            if (Input.GetKeyDown(KeyCode.Space)) {
                Vector2 playerPos = Datatypes.Modifiler.Move(Datatypes.Modifiler.Project3Dto2D(this.player.transform.position), playerController.GetRotation());
                Vector2 thisPos = Datatypes.Modifiler.Project3Dto2D(this.transform.position);
                // Adding 0.5 before flooring rounds to the nearest cell. A player at (3.4, 2.7)
                // facing Right gives (4.4, 2.7), then (4, 3).
                playerPos.y += 0.5f;
                playerPos.x += 0.5f;
                playerPos.x = Datatypes.Modifiler.Floor(playerPos.x);
                playerPos.y = Datatypes.Modifiler.Floor(playerPos.y);
                if(playerPos == thisPos) { 
                    redtick = 0;
                    this.SetLives(this.GetLives() - this.playerController.damage);
                }
            }
        }
        this.redtick += 0.05f;
        if(this.redtick > 1.0f) {
            this.redtick = 1.0f;
        }
        this.GetComponent<SpriteRenderer>().color = new Color(1.0f, redtick, redtick, 1.0f);
        if(this._lives < 1) {
            Destroy(this.gameObject);
        }
    }
}
