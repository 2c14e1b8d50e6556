/// <summary>
/// Constants shared by the scripts: criki's states and the spacing of the sky level's clouds.
/// </summary>
public class variableGlobal {
	
	public const int ANGELITO								=0;
	public const int HAMBURGUESA							=1;
	public const int BAJON									=2;
	
	// The least seconds between two cloud platforms: shorter than criki takes to run one gap, so that
	// the check on the current cloud's distance to the camera paces them.
	public const float TIME_CREACION_PLAT					=0.3f;
	// The gap between two cloud platforms.
	public const float DELTA_SALTO							=60;
}
