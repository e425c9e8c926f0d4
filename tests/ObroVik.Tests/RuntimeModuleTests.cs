using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ObroVik.RTD;
using ObroVik.SmartTag;
using Xunit;

namespace ObroVik.Tests
{
	/// <summary>An RTD server with a quote topic ("Quote", any symbol) and a clock topic.</summary>
	public class TestRtdModule : ADXRTDServerModule
	{
		public readonly ADXRTDTopic Quote;
		public readonly ADXRTDTopic Clock;
		public int Ticks;

		public TestRtdModule()
		{
			Quote = new ADXRTDTopic(GetContainer()) { String01 = "Quote", String02 = "*", DefaultValue = "n/a", CheckOldValue = true };
			Quote.RefreshData += topic => topic.String02.Length;
			Clock = new ADXRTDTopic(GetContainer()) { String01 = "Clock" };
			Clock.RefreshData += topic => ++Ticks;
		}
	}

	public class TestTagModule : ADXSmartTagModule
	{
		public readonly List<string> Clicked = new List<string>();

		public TestTagModule()
		{
			NamespaceURI = "urn:obrovik-tests";
			ADXSmartTag tag = new ADXSmartTag(GetContainer()) { ADXTag = "color", Kind = ADXSmartTagKindType.ktList };
			tag.RecognizedWords.Add("blue");
			tag.RecognizedWords.Add("red");
			ADXSmartTagAction action = new ADXSmartTagAction { ADXTag = "paint" };
			action.Caption[0] = "Paint it";
			action.Click += (s, e) => Clicked.Add(e.Text);
			tag.Actions.Add(action);
		}
	}

	internal class Site : ISmartTagRecognizerSite2
	{
		public readonly List<string> Commits = new List<string>();

		public void CommitSmartTag(string smartTagName, int start, int length, ISmartTagProperties properties)
		{
			Commits.Add(smartTagName + " " + start + " " + length);
		}

		public ISmartTagProperties GetNewPropertyBag()
		{
			return null;
		}
	}

	public class RuntimeModuleTests
	{
		/// <summary>Excel's RefreshData call, as topic ID to value.</summary>
		private static Dictionary<int, object> Refresh(IRtdServer server)
		{
			int count = 0;
			object[,] data = (object[,])server.RefreshData(ref count);
			Dictionary<int, object> values = new Dictionary<int, object>();
			for (int i = 0; i < count; i++)
				values.Add((int)data[0, i], data[1, i]);
			return values;
		}

		[Fact]
		public void RtdServer_AnswersTopicsAndLeavesOutUnchangedValuesOfCheckOldValueTopics()
		{
			TestRtdModule module = new TestRtdModule();
			IRtdServer server = module;
			Assert.Equal(1, server.ServerStart(null));
			bool getNew = true;
			Array quote = new object[] { "quote", "ABCD" };
			Array clock = new object[] { "Clock" };
			Array other = new object[] { "Weather" };
			Assert.Equal("n/a", server.ConnectData(1, ref quote, ref getNew));
			server.ConnectData(2, ref clock, ref getNew);
			Assert.IsType<ErrorWrapper>(server.ConnectData(3, ref other, ref getNew));

			Dictionary<int, object> values = Refresh(server);
			Assert.Equal(new[] { 1, 2 }, values.Keys);
			Assert.Equal(4, values[1]);
			Assert.Equal(1, values[2]);

			// The quote is unchanged and checks its old value, so only the clock is sent again.
			Assert.Equal(new[] { 2 }, Refresh(server).Keys);

			// A second formula on the quote topic is served with its own strings.
			Array quote2 = new object[] { "Quote", "XY" };
			server.ConnectData(4, ref quote2, ref getNew);
			values = Refresh(server);
			Assert.Equal(new[] { 4, 2 }, values.Keys);
			Assert.Equal(2, values[4]);

			server.DisconnectData(1);
			server.DisconnectData(4);
			Assert.Equal(-1, module.Quote.TopicID);
			Assert.Empty(module.Quote.NestedTopics);
			server.ServerTerminate();
			Assert.Equal(-1, module.Clock.TopicID);
		}

		[Fact]
		public void SmartTag_RecognizesListWordsAndInvokesItsAction()
		{
			ADXSmartTagGlobal.SmartTagModule = null;
			ISmartTagRecognizer recognizer = new ADXSmartTagRecognizerImpl(typeof(TestTagModule));
			Site site = new Site();
			recognizer.Recognize("Red sky, blue sea, blue sky", IF_TYPE.IF_TYPE_PARA, 0, site);
			Assert.Equal(new[] { "urn:obrovik-tests#color 10 4", "urn:obrovik-tests#color 20 4", "urn:obrovik-tests#color 1 3" }, site.Commits);

			ISmartTagAction action = new ADXSmartTagActionImpl(typeof(TestTagModule));
			Assert.Equal("urn:obrovik-tests#color", action.get_SmartTagName(1));
			Assert.Equal(1, action.get_VerbCount("urn:obrovik-tests#color"));
			int verb = action.get_VerbID("urn:obrovik-tests#color", 1);
			Assert.Equal(101, verb);
			Assert.Equal("Paint it", action.get_VerbCaptionFromID(verb, "Word", 1033));
			action.InvokeVerb(verb, "Word", null, null, "blue", null);
			TestTagModule module = (TestTagModule)ADXSmartTagGlobal.SmartTagModule;
			Assert.Equal(new[] { "blue" }, module.Clicked);
			((IDisposable)recognizer).Dispose();
			Assert.Null(ADXSmartTagGlobal.SmartTagModule);
		}
	}
}
