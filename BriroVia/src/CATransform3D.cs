namespace BriroVia
{
	// A layer transform: DHLayer only reads and writes the identity, so only its diagonal is kept.
	public struct CATransform3D
	{
		public float m11;
		public float m22;
		public float m33;
		public float m44;
	}
}
