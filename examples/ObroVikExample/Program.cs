// ObroVik run-time example: plays the host's part for the framework's run-time jobs, with no Office.
//  1. an RTD server module with two topics, answered through the IRtdServer calls Excel makes;
//  2. a smart tag recognized in a line of text, and its action invoked;
//  3. a module with a ribbon tab and button: its ribbon XML is printed and the button's onAction called.
using System;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using ObroVik.MSO;
using ObroVik.RTD;
using ObroVik.SmartTag;
using Office = Microsoft.Office.Core;

namespace ObroVikExample
{
	public class StockServer : ADXRTDServerModule
	{
		public StockServer()
		{
			Interval = 200;
			ADXRTDTopic price = new ADXRTDTopic(GetContainer()) { String01 = "Price", String02 = "*", DefaultValue = "waiting" };
			int tick = 0;
			price.RefreshData += topic => topic.String02 + " " + (100 + topic.String02.Length * 10 + tick++);
			ADXRTDTopic time = new ADXRTDTopic(GetContainer()) { String01 = "Time" };
			time.RefreshData += topic => DateTime.Now.ToString("HH:mm:ss.fff");
		}
	}

	public class FruitTags : ADXSmartTagModule
	{
		public FruitTags()
		{
			NamespaceURI = "urn:example-fruit";
			LibraryName[0] = "Fruit";
			ADXSmartTag fruit = new ADXSmartTag(GetContainer()) { ADXTag = "fruit", Kind = ADXSmartTagKindType.ktList };
			fruit.Caption[0] = "Fruit";
			fruit.RecognizedWords.Add("apple");
			fruit.RecognizedWords.Add("pear");
			ADXSmartTagAction look = new ADXSmartTagAction { ADXTag = "lookUp" };
			look.Caption[0] = "Look up";
			look.Click += (s, e) => Console.WriteLine("  action 'Look up' invoked on \"{0}\" in {1}", e.Text, e.ApplicationName);
			fruit.Actions.Add(look);
		}
	}

	public class HelloAddin : ADXAddinModule
	{
		public HelloAddin()
		{
			ADXRibbonTab tab = new ADXRibbonTab(GetContainer()) { Caption = "Hello", Ribbons = ADXRibbons.msrPowerPointPresentation };
			ADXRibbonGroup group = new ADXRibbonGroup(GetContainer()) { Caption = "Greetings", Ribbons = ADXRibbons.msrPowerPointPresentation };
			ADXRibbonButton button = new ADXRibbonButton(GetContainer()) { Caption = "Say hello", Size = ADXRibbonXControlSize.RibbonXControlSizeLarge };
			button.OnClick += (sender, control, pressed) => Console.WriteLine("  OnClick: button '{0}' (id {1}) was clicked", ((ADXRibbonButton)sender).Caption, control.Id);
			tab.Controls.Add(group);
			group.Controls.Add(button);
		}
	}

	internal class UpdateEvent : IRTDUpdateEvent
	{
		public readonly AutoResetEvent Notified = new AutoResetEvent(false);
		public int HeartbeatInterval { get; set; }
		public void UpdateNotify() { Notified.Set(); }
		public void Disconnect() { }
	}

	internal class RecognizerSite : ISmartTagRecognizerSite2
	{
		public void CommitSmartTag(string smartTagName, int start, int length, ISmartTagProperties properties)
		{
			Console.WriteLine("  recognized {0} at {1}, length {2}", smartTagName, start, length);
		}

		public ISmartTagProperties GetNewPropertyBag() { return null; }
	}

	internal static class Program
	{
		private static void Main()
		{
			Console.WriteLine("1. RTD server");
			IRtdServer server = new StockServer();
			UpdateEvent callback = new UpdateEvent();
			server.ServerStart(callback);
			bool getNew = true;
			Array f1 = new object[] { "Price", "MSFT" }, f2 = new object[] { "Time" };
			Console.WriteLine("  =RTD(\"Price\",\"MSFT\") connects as topic 1: {0}", server.ConnectData(1, ref f1, ref getNew));
			Console.WriteLine("  =RTD(\"Time\") connects as topic 2: {0}", server.ConnectData(2, ref f2, ref getNew));
			for (int round = 1; round <= 2; round++)
			{
				callback.Notified.WaitOne(5000);
				int count = 0;
				object[,] data = (object[,])server.RefreshData(ref count);
				for (int i = 0; i < count; i++)
					Console.WriteLine("  refresh {0}: topic {1} = {2}", round, data[0, i], data[1, i]);
			}
			server.ServerTerminate();

			Console.WriteLine("2. Smart tag");
			const string text = "An apple a day, and a pear.";
			Console.WriteLine("  text: \"{0}\"", text);
			ISmartTagRecognizer recognizer = new ADXSmartTagRecognizerImpl(typeof(FruitTags));
			recognizer.Recognize(text, IF_TYPE.IF_TYPE_PARA, 0, new RecognizerSite());
			ISmartTagAction action = new ADXSmartTagActionImpl(typeof(FruitTags));
			string name = action.get_SmartTagName(1);
			Console.WriteLine("  {0} has {1} action(s)", name, action.get_VerbCount(name));
			int verb = action.get_VerbID(name, 1);
			Console.WriteLine("  verb {0}: {1}", verb, action.get_VerbCaptionFromID(verb, "Word", 1033));
			action.InvokeVerb(verb, "Word", null, null, "apple", null);

			Console.WriteLine("3. Ribbon");
			HelloAddin addin = new HelloAddin();
			string xml = addin.GetCustomUI("Microsoft.PowerPoint.Presentation");
			Console.WriteLine(xml);
			XElement button = XElement.Parse(xml).Descendants().First(e => e.Name.LocalName == "button");
			Office.IRibbonControl control = new Office.RibbonControl((string)button.Attribute("id"));
			Console.WriteLine("  getLabel -> \"{0}\"", addin.ribbon_GetLabel(control));
			Console.WriteLine("  calling {0}", (string)button.Attribute("onAction"));
			typeof(HelloAddin).GetMethod((string)button.Attribute("onAction")).Invoke(addin, new object[] { control });
		}
	}
}
