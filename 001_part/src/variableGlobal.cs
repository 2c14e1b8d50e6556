/// <summary>
/// Constants shared by the scripts: criki's states and the spacing of the sky level's clouds.
/// </summary>
public class variableGlobal {
	
	public const int ANGELITO								=0;
	public const int HAMBURGUESA							=1;
	public const int BAJON									=2;
	
	// Seconds between two cloud platforms.
	public const float TIME_CREACION_PLAT					=1;
	// The gap between two cloud platforms.
	public const float DELTA_SALTO							=60;
}
