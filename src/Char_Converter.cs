/*
 * Translates between single digit characters and their values 0 to 19, the digit alphabet that the
 * conversion and arithmetic code shares for bases up to 20.
 */
using UnityEngine;

public class Char_Converter : MonoBehaviour
{
	//Singleton
	public static Char_Converter Instance=null;
	private void Awake() {
		Instance=this;
	}

	
	//Converte dal tipo char al tipo int
    public int convertCharToInt(char x) {
		switch (char.ToLower(x)) {
			case '0':
				return 0;
			case '1':
				return 1;
			case '2':
				return 2;
			case '3':
				return 3;
			case '4':
				return 4;
			case '5':
				return 5;
			case '6':
				return 6;
			case '7':
				return 7;
			case '8':
				return 8;
			case '9':
				return 9;
			case 'a':
				return 10;
			case 'b':
				return 11;
			case 'c':
				return 12;
			case 'd':
				return 13;
			case 'e':
				return 14;
			case 'f':
				return 15;
			case 'g':
				return 16;
			case 'h':
				return 17;
			case 'i':
				return 18;
			case 'j':
				return 19;
			default:
				return 0;
		}
	}

	//converte dal tipo int al tipo char
	public char convertIntToChar(int x) {
		switch (x) {
			case 0:
				return '0';
			case 1:
				return '1';
			case 2:
				return '2';
			case 3:
				return '3';
			case 4:
				return '4';
			case 5:
				return '5';
			case 6:
				return '6';
			case 7:
				return '7';
			case 8:
				return '8';
			case 9:
				return '9';
			case 10:
				return 'A';
			case 11:
				return 'B';
			case 12:
				return 'C';
			case 13:
				return 'D';
			case 14:
				return 'E';
			case 15:
				return 'F';
			case 16:
				return 'G';
			case 17:
				return 'H';
			case 18:
				return 'I';
			case 19:
				return 'J';
			default:
				return ' ';
		}
	}
}
