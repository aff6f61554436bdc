/*
 * Runs each job through Host as a user would. Every test builds a new Host, which loads Menu and
 * runs Awake, and then taps Cambia_Scena to move to a scene. It sends the rest of its taps as text
 * lines and reads the results back from the components in host.objects. Any tap that changes the
 * active scene makes Host rebuild objects, so components fetched before a scene change are stale
 * afterwards.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

//the scripts are singletons
[assembly: CollectionBehavior(DisableTestParallelization = true)]

//each job through the example host's scene loading, with the taps a user makes
public class JobsTests {
	/// <summary>
	/// For example, "Converter" becomes the tap "Cambia_Scena.toConverter". Tap rebuilds the new
	/// scene before it returns, so the later taps reach that scene's objects.
	/// </summary>
	private static Host Open(string scene, params string[] taps) {
		Host host = new Host();
		host.Tap("Cambia_Scena.to" + scene);
		foreach(string tap in taps) host.Tap(tap);
		return host;
	}

	/// <summary>
	/// Input fields work here too, because Host gives each one a Text that the InputField keeps in
	/// step with its text.
	/// </summary>
	private static string Shown(Host host, string name) => host.objects[name].GetComponent<Text>().text;

	/// <summary>
	/// Host builds every canvas with alpha 0, so this is empty until a script raises a canvas to 1.
	/// </summary>
	private static string Visible(Host host) =>
		string.Join(" ", host.objects.Where(o => o.Value.GetComponent<CanvasGroup>()?.alpha == 1).Select(o => o.Key));

	/// <summary>
	/// Sends one tap per character, so "1A" becomes "scriviSuTesto 1" and then "scriviSuTesto A".
	/// Host's Argument turns each character into the parameter type that scriviSuTesto declares.
	/// </summary>
	private static void Press(Host host, string script, string digits) {
		foreach(char c in digits) host.Tap(script + ".scriviSuTesto " + c);
	}

	[Fact]
	public void ScenesChangeThroughCambiaScena() {
		Host host = new Host();
		Assert.Equal("Menu", Cambia_Scena.Instance.getScene());
		host.Tap("Cambia_Scena.toConverter");
		Assert.Equal("Converter", Cambia_Scena.Instance.getScene());
		Assert.Contains("base16", host.objects.Keys);
		host.Tap("Cambia_Scena.toOperations");
		Assert.Equal("Operations", Cambia_Scena.Instance.getScene());
		Assert.Equal(0, host.objects["selectBase"].GetComponent<Dropdown>().value);
		Assert.Equal(0, host.objects["selectOperation"].GetComponent<Dropdown>().value);
		Press(host, "Operation", "7");
		Assert.Equal("7", Shown(host, "primo"));
		host.Tap("Cambia_Scena.toMenu");
		Assert.Equal("Menu", Cambia_Scena.Instance.getScene());
		// Build clears objects on each scene load, so none of Operations' fields remain.
		Assert.DoesNotContain("primo", host.objects.Keys);
	}

	[Theory]
	[InlineData(16, "1A", "26", "11010", "32", "1A", "16")]
	[InlineData(2, "11111111", "255", "11111111", "377", "FF", "CF")]
	[InlineData(16, "FFFFFFFFFFFFFFF", "1152921504606846975", "111111111111111111111111111111111111111111111111111111111111", "77777777777777777777", "FFFFFFFFFFFFFFF", "E199JG599CFH8F")]
	[InlineData(10, "", "0", "0", "0", "0", "0")]
	public void ConverterShowsTheNumberInEveryBase(int from, string number, string b10, string b2, string b8, string b16, string b20) {
		// The target field, source field and starting base are set before typing, because the
		// keypad writes into whichever field setDoveTesto chose.
		Host host = Open("Converter", "Converter.setDoveTesto base" + from, "Converter.setDaConvertire base" + from, "Converter.setBaseDiPartenza " + from);
		Press(host, "Converter", number);
		host.Tap("Converter.convert");
		Assert.Equal(new[] { b10, b2, b8, b16, b20 }, new[] { "base10", "base2", "base8", "base16", "base20" }.Select(f => Shown(host, f)));
	}

	//selectBase 0..4 = 10, 2, 8, 16, 20; selectOperation 0..5 = + - * / ^ %
	[Theory]
	[InlineData(0, 0, "17", "25", "42")]
	[InlineData(0, 1, "25", "17", "8")]
	[InlineData(0, 2, "123", "45", "5535")]
	[InlineData(0, 3, "17", "5", "3")]
	[InlineData(0, 4, "2", "10", "1024")]
	[InlineData(0, 5, "17", "5", "2")]
	[InlineData(3, 0, "FF", "1", "100")]
	[InlineData(3, 2, "FF", "FF", "FE01")]
	[InlineData(3, 3, "FF", "10", "F")]
	[InlineData(1, 0, "1011", "110", "10001")]
	[InlineData(1, 2, "1011", "11", "100001")]
	[InlineData(2, 0, "777", "1", "1000")]
	[InlineData(4, 0, "JJ", "1", "100")]
	[InlineData(0, 1, "17", "25", "Underflow!")]
	[InlineData(0, 3, "17", "0", "Impossible")]
	[InlineData(0, 5, "17", "0", "Impossible")]
	[InlineData(0, 4, "0", "0", "???")]
	[InlineData(0, 4, "10", "21", "Number too high!")]
	//borrowing across zeros, and zero digits in a long division's quotient
	[InlineData(0, 1, "1000", "1", "999")]
	[InlineData(0, 1, "1001", "999", "2")]
	[InlineData(0, 3, "1000000", "3", "333333")]
	[InlineData(0, 3, "98765", "123", "802")]
	[InlineData(0, 5, "1000", "7", "6")]
	public void CalcolaShowsTheResultInTheChosenBase(int selectBase, int selectOperation, string primo, string secondo, string tot) {
		// The dropdowns have no value method, so Tap takes its property path and sets
		// Dropdown.value to the parsed int.
		Host host = Open("Operations", "selectBase.value " + selectBase, "selectOperation.value " + selectOperation);
		Press(host, "Operation", primo);
		// Moves the keypad's target from primo to secondo before the second number is typed.
		host.Tap("Operation.setDoveTesto secondo");
		Press(host, "Operation", secondo);
		host.Tap("Operation.calcola");
		Assert.Equal(tot, Shown(host, "tot"));
		host.Tap("Operation.cancellaCaselle");
		Assert.Equal("", Shown(host, "primo") + Shown(host, "secondo"));
	}

	[Theory]
	[InlineData("Converter", "Converter", "base10")]
	[InlineData("Operations", "Operation", "secondo")]
	public void KeypadTypesIntoTheFieldItPicked(string scene, string script, string field) {
		Host host = Open(scene, script + ".setDoveTesto " + field);
		Press(host, script, "1234567890ABCDEF");
		// Sixteen key presses leave fifteen characters, so the last key is dropped.
		Assert.Equal("1234567890ABCDE", Shown(host, field));
		host.Tap(script + ".cancellaSuTesto");
		Assert.Equal("1234567890ABCD", Shown(host, field));
		host.Tap(script + ".setDoveTesto " + field);
		// Choosing the same field again empties it.
		Assert.Equal("", Shown(host, field));
		host.Tap(script + ".cancellaSuTesto");
		// Deleting from an empty field leaves it empty and does not throw.
		Assert.Equal("", Shown(host, field));
	}

	[Fact]
	public void KeypadOfTheChosenBaseAppears() {
		Host host = Open("Operations", "selectBase.value 3");
		Assert.Equal("", Visible(host));
		// With no argument, the keypad shown follows selectBase: 3 is base 16, so tastiera16
		// appears along with principale.
		host.Tap("Canvas_Manager.canvasAppear");
		Assert.Equal("tastiera16 principale", Visible(host));
		host.Tap("Canvas_Manager.canvasAppear tastiera2");
		Assert.Equal("tastiera2 principale", Visible(host));
	}
}
