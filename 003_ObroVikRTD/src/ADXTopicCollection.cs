using System.Collections;

namespace ObroVik.RTD
{
  /// <summary>
  /// internal class for ObroVik RTD topics
  /// </summary>
  internal class ADXTopicCollection 
	{
    /// <summary>
    /// Every topic adds itself here when constructed and removes itself when disposed with
    /// disposing true.
    /// </summary>
    public static readonly ArrayList Topics = new ArrayList();
    public static readonly SortedList TopicsID = new SortedList();
  }
}
