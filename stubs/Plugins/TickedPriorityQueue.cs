// Stand-in for the TickedPriorityQueue library's namespace: the scripts import it and use nothing of it.
namespace TickedPriorityQueue
{
	internal static class Imported { }
}
