/*
 * Handler signature with a nullable Godot Vector2 target position.
 */
using Godot;


public delegate void TeleportEnteredEventHandler(Vector2? targetPosition);
