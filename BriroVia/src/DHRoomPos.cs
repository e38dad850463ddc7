namespace BriroVia
{
	// A room's place in the house grid.
	public struct DHRoomPos
	{
		public int FromLeft;
		public int FromGround;
	}
}
