/// <summary>
/// In the order of the flag prefabs and kit colours, which are indexed by it.
/// </summary>
public enum Country
{
	anglia,
	chorwacja,
	czechy,
	dania,
	francja,
	grecja,
	hiszpania,
	irlandia,
	niderlandy,
	niemcy,
	polska,
	portugalia,
	rosja,
	szwecja,
	ukraina,
	wlochy
}
