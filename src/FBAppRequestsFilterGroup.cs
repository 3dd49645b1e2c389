/*
 * Dictionary that stores a filter group's name and user ID list under fixed string keys.
 */
using System.Collections.Generic;

public sealed class FBAppRequestsFilterGroup : Dictionary<string, object>
{
    public FBAppRequestsFilterGroup(string name, List<string> user_ids)
    {
        this["name"] = name;
        this["user_ids"] = user_ids;
    }
}
