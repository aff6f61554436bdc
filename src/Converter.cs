/*
 * Converts the number in a text field from its starting base into bases 10, 2, 8, 16 and 20, and
 * writes each result into its own input field. to10 sums each digit times a power of the base with
 * Operation's string arithmetic, and from10 turns that sum into a target base by repeated modulo
 * and division. The perCalcoli variants do the same with int and float arithmetic for Operation's
 * internal use.
 */
using UnityEngine;
using UnityEngine.UI;

public class Converter : MonoBehaviour
{
	private Text daConvertire; 
	private int baseDiPartenza;
	private GameObject doveTesto;
	
	[SerializeField] private GameObject base10, base2, base8, base16, base20;

	//Singleton
	public static Converter Instance=null;

	private void Awake() {
		Instance=this;
	}

	//Converte un numero dalla base di partenza a base-10;
	public string to10perCalcoli(string stringa, int basePartenza) {
		string num="0";
		for(int i=0;i<stringa.Length;i++) {
			num=Operation.Instance.addizione(10, num, "" + (Char_Converter.Instance.convertCharToInt(stringa[stringa.Length-(i+1)])*Mathf.Pow(basePartenza, i)));
		}
		return num;
	}

	public string to10(string stringa, int basePartenza) {
		string num="0";
		for(int i=0;i<stringa.Length;i++) {
			// A letter digit keeps its value through Operation's arithmetic: for "1A" in base 16,
			// 'A' times 16^0 adds as 10 and '1' times 16^1 adds 16, giving "26".
			num=Operation.Instance.addizione(10, num, Operation.Instance.moltiplicazioneInColonna(10, "" + stringa[stringa.Length-(i+1)], Operation.Instance.potenza(10, "" + basePartenza, "" + i)));
		}
		return num;
	}

	//Converte un numero dalla base-10 ad un'altra base (calcolatrice)
	public string from10perCalcoli(string stringa, int baseObiettivo, int basePartenza) {
		int numero=int.Parse(to10perCalcoli(stringa, basePartenza));
		string ritorno="";
		while(numero>=1) {
			ritorno = Char_Converter.Instance.convertIntToChar(numero % baseObiettivo) + ritorno;
			numero=numero/baseObiettivo;
		}
		return (ritorno=="")?"0":ritorno;
	}

	public string from10(string stringa, int baseObiettivo, int basePartenza) {	
		string numero = to10(stringa, basePartenza);
		string ritorno="";
		// Each remainder becomes the next digit on the left: 26 into base 16 gives 'A' with
		// quotient 1, then '1' with quotient 0, so "1A".
		while(numero != "0") {
			ritorno = Char_Converter.Instance.convertIntToChar(int.Parse(Operation.Instance.modulo(10,numero,"" + baseObiettivo))) + ritorno;
			numero=Operation.Instance.divisioneInColonna(10,numero,"" + baseObiettivo);
		}
		return (ritorno=="")?"0":ritorno;
	}

	//Converte la stringa da base "basePartenza" a tutte le altre
	public void convert() {
		base10.GetComponent<InputField>().text = "" + to10(daConvertire.text, baseDiPartenza);
		base2.GetComponent<InputField>().text = "" + from10(daConvertire.text, 2, baseDiPartenza);	
		base8.GetComponent<InputField>().text = "" + from10(daConvertire.text, 8, baseDiPartenza);	
		base16.GetComponent<InputField>().text = "" + from10(daConvertire.text, 16, baseDiPartenza);	
		base20.GetComponent<InputField>().text = "" + from10(daConvertire.text, 20, baseDiPartenza);		
	}

	public void setDaConvertire(Text x) {
		daConvertire=x;
	}
	public void setBaseDiPartenza(int x) {
		baseDiPartenza=x;
	}


	/// <summary>
	/// Must run before scriviSuTesto or cancellaSuTesto, which write to the field stored here;
	/// appending stops at 15 characters.
	/// </summary>
	public void setDoveTesto(GameObject casella) {
		doveTesto=casella;
		casella.GetComponent<InputField>().text="";
		TouchScreenKeyboard tastier=TouchScreenKeyboard.Open("", TouchScreenKeyboardType.Default, false, false, false);
		tastier.active=false;
	}
	public void scriviSuTesto(string lettera) {
		if(doveTesto.GetComponent<InputField>().text.Length < 15)doveTesto.GetComponent<InputField>().text += lettera;
	}
	public void cancellaSuTesto() {
		if(doveTesto.GetComponent<InputField>().text.Length  > 0)doveTesto.GetComponent<InputField>().text=doveTesto.GetComponent<InputField>().text.Remove(doveTesto.GetComponent<InputField>().text.Length-1);
	}
}
