/// <summary>
/// How an enemy spirit moves: by walking, jumping or flying.
/// </summary>
internal enum EnemySpiritMovementType
{
	Walk,
	Jump,
	Fly
}
