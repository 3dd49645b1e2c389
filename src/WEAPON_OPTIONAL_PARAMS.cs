// Optional columns of a weapons table row: from BUNDLE_FLAG on, name/value pairs ("BUNDLE;1").
public enum WEAPON_OPTIONAL_PARAMS
{
	BUNDLE_FLAG = (int)WEAPON_PARAMS.CRITICALHIT_RATE + 1
}
