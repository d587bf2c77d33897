// Stand-in for the router's UPnP NAT service (there is no router here): it keeps the port
// mappings it is asked for, for as long as the program runs, and lists them.
using System;
using System.Collections.Generic;

public class UPnPNat
{
	private static readonly SortedDictionary<String, String> s_mappings = new SortedDictionary<String, String>();

	/// <summary>A mapping of the same external port and protocol replaces the earlier one.</summary>
	public void AddPortMapping(int externalPort, String protocol, int internalPort, String internalClient, String description)
	{
		lock (s_mappings)
			s_mappings[protocol + " " + externalPort] = String.Format("{0} {1} -> {2}:{3} ({4})", protocol, externalPort, internalClient, internalPort, description);
	}

	public List<String> GetMappings()
	{
		lock (s_mappings)
			return new List<String>(s_mappings.Values);
	}
}
