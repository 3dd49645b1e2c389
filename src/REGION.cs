// The game's region (map) numbers as the code passes them: plain ints, since callers hand them
// straight to int parameters (LoadMission.busca_misiones_existentes, carga_mision). Regions run
// from 1 to DeadHunter.numero_regiones; 0 is no campaign region (local and special missions).
public static class REGION
{
	public const int AFRICA = 1;
}
