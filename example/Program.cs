// Does the host's part of the engine: builds the scene that the scripts expect, then for each
// argument (keys joined by '+', '-' for none, '*N' for N frames) runs frames with those keys held
// and prints what they did.
using System;
using System.Linq;
using UnityEngine;

public static class Example {
    /// <summary>A new scene: a block template, a camera and the player; returns the player's controller.</summary>
    public static PlayerController BuildScene() {
        Engine.Clear();
        GameObject block = new GameObject("Block") { tag = "Resource" };
        block.AddComponent<SpriteRenderer>();
        Camera cam = new GameObject("Camera").AddComponent<Camera>();
        cam.transform.position = new Vector3(0, 0, -10);
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        PlayerController controller = player.AddComponent<PlayerController>();
        controller.blockList = new[] { block };
        controller.blockLives = new[] { 3 };
        controller.damage = 1;
        player.AddComponent<CameraController>().cam = cam;
        return controller;
    }

    static void Main(string[] args) {
        PlayerController player = BuildScene();
        foreach (string arg in args) {
            string[] parts = arg.Split('*');
            KeyCode[] keys = parts[0] == "-" ? new KeyCode[0] : parts[0].Split('+').Select(Enum.Parse<KeyCode>).ToArray();
            for (int frame = parts.Length > 1 ? int.Parse(parts[1]) : 1; frame > 0; frame--) {
                Engine.Frame(keys);
            }
            Vector3 pos = player.transform.position, cam = player.GetComponent<CameraController>().cam.transform.position;
            GameObject[] blocks = GameObject.FindGameObjectsWithTag("Resource");
            Vector3[] at = blocks.Select(b => b.transform.position).ToArray();
            string range = at.Length == 0 ? "" : $" x {at.Min(b => b.x)}..{at.Max(b => b.x)} y {at.Min(b => b.y)}..{at.Max(b => b.y)}";
            string hit = string.Concat(blocks.Select(b => b.GetComponent<BlockBreaknessScript>())
                .Where(b => b.GetLives() < player.blockLives[0])
                .Select(b => $" | block ({b.transform.position.x}, {b.transform.position.y}) points {b.GetLives()} colour {b.GetComponent<SpriteRenderer>().color.g:0.00}"));
            Console.WriteLine($"{arg}: player ({pos.x:0.00}, {pos.y:0.00}) facing {player.GetRotation()} flipX {player.GetComponent<SpriteRenderer>().flipX}"
                + $" | camera ({cam.x:0.00}, {cam.y:0.00}, {cam.z}) | {blocks.Length} blocks{range}{hit}");
        }
    }
}
