/*
 * Exposes two shared static hashtables, Primary and Secondary, which stay null until assigned.
 */
using System.Collections;

internal class ObfuscationTables
{
	internal static Hashtable Primary;
	internal static Hashtable Secondary;
}
