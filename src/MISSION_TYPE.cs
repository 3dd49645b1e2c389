// The game's mission kinds as plain ints, the folder number under scenes/<region>/ of a mission
// file: 1 the main (daily) campaign missions, 2 zombie, 3 special, 4 daily with a loaned weapon.
// Callers pass them straight to LoadMission.carga_mision's int parameters.
public static class MISSION_TYPE
{
	public const int CLASSIC = 1;
}
