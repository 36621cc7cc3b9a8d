namespace Lorreria.RecastManaged.Detour
{
	/// Defines different types of mesh polygons.
	public enum PolyType : int
	{
		/// The polygon is a standard convex polygon that is part of the surface of the mesh.
		Ground = 0,

		/// The polygon is an off-mesh connection consisting of two vertices.
		OffmeshConnection = 1
	}
}
