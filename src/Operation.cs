/*
 * Does arithmetic on digit strings in bases up to 20 and reads each digit through Char_Converter.
 * Addition and subtraction walk zero-padded operands from the right, and multiplication sums
 * shifted single-digit products found by repeated addition. Division is long division whose digits
 * come from repeated subtraction, and power and modulo reuse these. calcola applies the dropdown
 * choices to the two fields and shows the result or an error text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Operation : MonoBehaviour
{
	private GameObject doveTesto;
	[SerializeField] private Dropdown selectBase, selectOperation;
	[SerializeField] private Text tot;
	[SerializeField] private InputField primo, secondo;

	//Singleton
	public static Operation Instance=null;

	/// <summary>
	/// Expects Cambia_Scena.Instance to be set already; in the Operations scene the first field
	/// becomes the typing target and both dropdowns reset.
	/// </summary>
	private void Awake() {
		Instance=this;
		if(Cambia_Scena.Instance.getScene()=="Operations") {
			setDoveTesto(primo.gameObject);
			selectOperation.value=0;
			selectBase.value=0;
		}
	}
	
	//Addizione
	public string addizione(int baseObiettivo,string num1,string num2) {
		equalizeArray(ref num1, ref num2);
		string risultato="";
		int riporto=0;
		int numero=0;
		for(int i=num1.Length-1;i>=0;i--) {
			numero=0;
			numero=(Char_Converter.Instance.convertCharToInt(num1[i])+Char_Converter.Instance.convertCharToInt(num2[i])+riporto)%baseObiettivo;
			// Two digits plus a carry total at most 2*base-1, so the carry is 0 or 1; in base 2,
			// "11"+"1" gives 0 carry 1 in both columns, yielding "100".
			riporto=(Char_Converter.Instance.convertCharToInt(num1[i])+Char_Converter.Instance.convertCharToInt(num2[i])+riporto)/baseObiettivo;
			if(i==0&&riporto!=0)
				risultato=""+riporto+Char_Converter.Instance.convertIntToChar(numero)+risultato;
			else
				risultato=""+Char_Converter.Instance.convertIntToChar(numero)+risultato;
		}
		return togliZeriIniziali(risultato);
	}

	//Sottrazione
	public string sottrazione(int baseObiettivo,string num1,string num2) {
		equalizeArray(ref num1, ref num2);
		string risultato="";
		int[] riporto=new int[num1.Length];
		int numero=0;
		for(int i=num1.Length-1;i>=0;i--) {
			numero=0;
			// A digit that is too small borrows from the nearest nonzero position on its left, and
			// each position between passes the borrow on; if none exists the result would be
			// negative and "Underflow!" returns. In base 10, "10"-"1" gives 0-1+10 = 9.
			if(Char_Converter.Instance.convertCharToInt(num1[i])+riporto[i]<Char_Converter.Instance.convertCharToInt(num2[i])){				
				int b=i;
				bool trovato=false;
				while(b-- >= 0 && !trovato) {
					if(b<0)return "Underflow!";
					if(Char_Converter.Instance.convertCharToInt(num1[b])+riporto[b]>0) {
						trovato=true;
						for(int z=b;z<i;z++) {					
							riporto[z]--;
							riporto[z+1]+=baseObiettivo;
						}
					}
				}
			}
			numero=Char_Converter.Instance.convertCharToInt(num1[i])-Char_Converter.Instance.convertCharToInt(num2[i])+riporto[i];
			riporto[i]=0;
			risultato=""+Char_Converter.Instance.convertIntToChar(numero)+risultato;
		}
		return togliZeriIniziali(risultato);
	}

	//moltiplica due numeri sommandoli n volte
	private string moltiplicazione(int baseObiettivo, string num1, string num2) {
		// Every call shown passes a single digit as num2, so num1 is added fewer than base times.
		int numero=int.Parse(Converter.Instance.to10perCalcoli(num2, baseObiettivo));
		string totale="0";
		for(int i=0;i<numero;++i) {
			totale = addizione(baseObiettivo, totale, num1);
		}
		return totale;
	}

	public string moltiplicazioneInColonna(int baseObiettivo, string num1, string num2) {
		string somma="0";
		string[] vet = new string[num2.Length];
		for(int i=0;i<num2.Length;i++)
			vet[i]="0";
		// Each digit product gets zeros for its place in num1, the row vet[i] gets zeros for its
		// place in num2, and the rows are summed: "12"*"3" is "6" plus "30".
		for(int i = num2.Length-1; i>=0;--i) {
			for(int j = num1.Length-1; j>=0;--j) {
				string cifraTemp = moltiplicazione(baseObiettivo, "" + num1[j], "" + num2[i]);
				for(int k=0;k<num1.Length-1-j;k++)
					cifraTemp+="0";
				vet[i]=addizione(baseObiettivo, vet[i], cifraTemp);
			}
			for(int k=0;k<num2.Length-1-i;k++)
				vet[i]+="0";
			somma=addizione(baseObiettivo, somma, vet[i]);
		}
		return somma;
	}

	//divide due numeri sottraendoli 
	private string divisione(int baseObiettivo,string num1, string num2) {
		int conto=0;
		// Counts how often num2 fits into num1; divisioneInColonna only passes partial dividends
		// below base times the divisor, so the count is one digit in the target base.
		while(sottrazione(baseObiettivo, num1,num2)!="Underflow!") {
			num1=sottrazione(baseObiettivo, num1, num2);
			conto++;
		}
		return Converter.Instance.from10perCalcoli("" + conto, baseObiettivo, 10);
	} 

	public string  divisioneInColonna(int baseObiettivo,string num1, string num2) {
		// A zero divisor is rejected first, since divisione would subtract it forever.
		if(Converter.Instance.to10perCalcoli(num2, baseObiettivo)=="0")
			return "Impossible";
		int dim1=num1.Length;
		string cifra="";
		string risultato="";
		// Brings down one digit at a time; a partial value below the divisor adds a 0 digit, and
		// the final strip removes such digits when they lead.
		for(int i = 0; i < dim1; i++) {
			cifra= cifra + num1[i];
			if(sottrazione(baseObiettivo, cifra, num2)!="Underflow!") {
				string temp=divisione(baseObiettivo, cifra, num2);
				risultato+=temp;
				cifra=sottrazione(baseObiettivo, cifra, moltiplicazione(baseObiettivo, num2,temp));						
			}
			else
				risultato+="0";
		}
		return togliZeriIniziali(risultato);
	}

	public string potenza(int baseObiettivo,string numero, string esponente) {
		if(numero=="1")
			return "1";
		else if(numero=="0"&&esponente=="0")
			return "???";
		string pot="1";
		// An exponent of 0 skips the loop and gives "1"; results longer than 64 binary or 20 other
		// digits stop with "Number too high!".
		for(int i=0;i<int.Parse(Converter.Instance.to10perCalcoli(esponente,baseObiettivo));i++){
			pot=moltiplicazioneInColonna(baseObiettivo, pot, numero);
			if(baseObiettivo==2&&pot.Length>64||baseObiettivo!=2&&pot.Length>20)
				return "Number too high!";
		}
		return pot;
	}

	public string modulo(int baseObiettivo, string num1, string num2) {
		// The remainder is computed as a - b*(a/b). For example, 17 % 5 = 17 - 5*3 = 2.
		// A zero divisor gives the division's "Impossible".
		string quoziente=Instance.divisioneInColonna(baseObiettivo,num1,num2);
		if(quoziente=="Impossible")return quoziente;
		return Instance.sottrazione(baseObiettivo,num1,Instance.moltiplicazioneInColonna(baseObiettivo,num2,quoziente));
	}
	
	//toglie gli zeri davanti ad un numero
	private string togliZeriIniziali(string stringa) {
		int conto=0;
		// Stops before the last character so "000" keeps one "0"; any character that
		// Char_Converter maps to 0 counts as a zero.
		for(int i=0;i<stringa.Length-1;i++) {
			if(Char_Converter.Instance.convertCharToInt(stringa[i])==0)conto++;
			else break;
		}
		return stringa.Remove(0,conto);
	}

	//restituisce la base del dropdown
	public int getBase() {
		switch (selectBase.value) {
			case 0:
				return 10;
			case 1:
				return 2;
			case 2:
				return 8;
			case 3:
				return 16;
			case 4:
				return 20;
			default:
				return 10;
		}
	}

	//restituisce l'operazione del dropdown
	public char getOperation() {
		// Other indexes give 'e', which calcola has no case for, so nothing is shown.
		switch (selectOperation.value) {
			case 0:
				return '+';
			case 1:
				return '-';
			case 2:
				return '*';
			case 3:
				return '/';
			case 4:
				return '^';
			case 5:
				return '%';

			default:
				return 'e';
		}
	}

	//richiama la giusta funzione in base al dropdown
	public void calcola() {
		switch (getOperation())
		{
			case '+':
				stampaTotale(addizione(getBase(), primo.text, secondo.text));
				break;
			case '-':
				stampaTotale(sottrazione(getBase(), primo.text, secondo.text));
				break;
			case '*':
				stampaTotale(moltiplicazioneInColonna(getBase(), primo.text, secondo.text));
				break;
			case '/':
				stampaTotale(divisioneInColonna(getBase(), primo.text, secondo.text));
				break;
			case '^':
				stampaTotale(potenza(getBase(),primo.text, secondo.text));
				break;
			case '%':
				stampaTotale(modulo(getBase(),primo.text, secondo.text));
				break;
		}
	}

	//Equalizza le lunghezze di stringa anteponendo zeri
	private void equalizeArray(ref string stringa1, ref string stringa2) {
		// Pads the shorter string with leading '0' so both share column indexes: "7" and "123"
		// become "007" and "123".
		int conto=0;
		int length1=stringa1.Length,length2=stringa2.Length;
		if(length1>length2) {
			conto=length1-length2;
			for(int i=0;i<conto;++i)
				stringa2 = ""+'0'+stringa2;
		}
		else if(length2>length1) {
			conto=length2-length1;
			for(int i=0;i<conto;++i)
				stringa1 = ""+'0'+stringa1;
		}
	}

	//Stampa il totale
	private void stampaTotale(string totale) {
		tot.text=totale;
	}
	
	//cancella il testo nelle caselle
	public void cancellaCaselle() {
		secondo.text= primo.text=""; 
	}

	/// <summary>
	/// Must run before scriviSuTesto or cancellaSuTesto; as in Converter, typing stops at 15
	/// characters.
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
