/*
 * Holds a multi-view block reference together with a label extension distance.
 */
using Autodesk.Aec.DatabaseServices;

public class LabelOnNodeInfo
{
	public MultiViewBlockReference mvBlockReference;
	public double LabelExtension;
}
