/*
 * Drives the player: WASD sets the Rigidbody2D velocity and the facing rotation. Each frame, the
 * cells around the faced cell decide which 100 by 100 block chunks must exist. A chunk is
 * generated once and recorded in a list. Every block gets a BlockBreaknessScript that reads this
 * component's damage and rotation.
 */
using System.Collections.Generic;
using UnityEngine;
using Datatypes;

public class PlayerController : MonoBehaviour {
    private Rigidbody2D rigidbody;
    private Transform transform;
    private SpriteRenderer spriteRenderer;
    public GameObject[] blockList;
    public GameObject breakfield;
    private Rotation rotation;
    public PlayerInventory inventory;
    public int selectedItem;
    public int[] blockLives;
    public int damage;


    /// <summary>
    /// Chunks already generated. GenerateChunkAt checks this list so no chunk is filled twice.
    /// </summary>
    List<Datatypes.Point> chunks = new List<Datatypes.Point>();
    public Rotation GetRotation() {
        return this.rotation;
    }
    private void GenerateChunkAt(Datatypes.Point chunk) {
        if (!this.chunks.Contains(chunk)) {
            this.chunks.Add(chunk);
            // Chunk (cx, cy) covers cells -50+100cx to 49+100cx on each axis, so chunk 1 spans 50
            // to 149. Each cell has a one-half chance of getting a block.
            for (int i = -50 + 100 * chunk.x; i < 50 + 100 * chunk.x; i++) {
                for (int j = -50 + 100 * chunk.y; j < 50 + 100 * chunk.y; j++) {
                    if (Random.Range(0, 2) == 0) {
                        GameObject g = Instantiate(blockList[0]);
                        g.transform.position = new Vector3(i, j, 0);
                        g.AddComponent<BlockBreaknessScript>();
                        g.GetComponent<BlockBreaknessScript>().SetLives(this.blockLives[0]);
                        // Instantiate copies the template's active state, so this makes the clone
                        // visible even if the template was deactivated.
                        g.SetActive(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Inverts the ranges of GenerateChunkAt. C# integer division truncates toward zero, so
    /// negative values are shifted by 49: -50 gives 0, -51 gives -1, 149 gives 1.
    /// </summary>
    private Datatypes.Point GetChunkAt(Datatypes.Point point) {
        Datatypes.Point output;
        if (point.x > 0) {
            output.x = (point.x + 50) / 100;
        } else {
            output.x = (point.x - 49) / 100;
        }
        if (point.y > 0) {
            output.y = (point.y + 50) / 100;
        } else {
            output.y = (point.y - 49) / 100;
        }
        return output;
    }


    // Use this for initialization
    void Start () {
        this.rigidbody = this.GetComponent<Rigidbody2D>();
        this.transform = this.GetComponent<Transform>();
        this.spriteRenderer = this.GetComponent<SpriteRenderer>();
        this.rotation = Rotation.Unrotated;

        foreach (GameObject resource in GameObject.FindGameObjectsWithTag("Resource")) {
            resource.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update () {
        // Opposite keys held together cancel out. If a vertical and a horizontal key are both
        // held, the horizontal one sets the rotation last.
        if (!Input.GetKey(KeyCode.W) || !Input.GetKey(KeyCode.S)) {
            if (Input.GetKey(KeyCode.W) == true) {
                this.rigidbody.velocity = new Vector2(this.rigidbody.velocity.x, 5.0f);
                this.rotation = Rotation.Up;
            }
            if (Input.GetKey(KeyCode.S) == true) {
                this.rigidbody.velocity = new Vector2(this.rigidbody.velocity.x, -5.0f);
                this.rotation = Rotation.Down;
            }
        }
        if (!Input.GetKey(KeyCode.D) || !Input.GetKey(KeyCode.A)) {
            if (Input.GetKey(KeyCode.D) == true) {
                this.rigidbody.velocity = new Vector2(5.0f, this.rigidbody.velocity.y);
                this.spriteRenderer.flipX = false;
                this.rotation = Rotation.Right;
            }
            if (Input.GetKey(KeyCode.A) == true) {
                this.rigidbody.velocity = new Vector2(-5.0f, this.rigidbody.velocity.y);
                this.spriteRenderer.flipX = true;
                this.rotation = Rotation.Left;
            }
        }
        // Dividing by 1.5 each frame damps the motion: 5 becomes 3.33, then 2.22 after the key is
        // released.
        this.rigidbody.velocity = new Vector2(this.rigidbody.velocity.x / 1.5f, this.rigidbody.velocity.y / 1.5f);

        Vector2 pos = Datatypes.Modifiler.Move(Datatypes.Modifiler.Project3Dto2D(this.transform.position), this.rotation);
        pos.x = Datatypes.Modifiler.Floor(pos.x);
        pos.y = Datatypes.Modifiler.Floor(pos.y);
        // Requests the chunks of the 3 by 3 cells around the faced cell, so a chunk exists before
        // the player crosses into it.
        for (int i = -1; i < 2; i++) {
            for (int j = -1; j < 2; j++) {
                this.GenerateChunkAt(this.GetChunkAt(new Point((int)pos.x + i, (int)pos.y + j)));
            }
        }

	}
}
