public enum BlockFromDirection : int
{
	Up,
	Down,
	Left,
	Forward,
	Right,
	Back
}
