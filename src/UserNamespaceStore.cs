/*
 * Holds one process-wide namespace table in a static field, null until assigned.
 */
using System.Collections;

internal class UserNamespaceStore
{
    internal static Hashtable UserNamespaces;
}
