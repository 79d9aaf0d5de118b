/*
 * Builds a 16×16 mask of -1 and 1 for a chunk, cut along a random jagged line seeded by the
 * world's bossStageSeed. Erosion picks a side or corner code from the chunk coordinates and seeds
 * two generators so the line's start matches the end of the neighbouring chunk's line. It fills a
 * 17-entry profile by midpoint subdivision, then writes the mask by reading the profile along the
 * axis and direction the code selects. ErosionForTutorial repeats this for other border lines.
 */
using System.Collections;
using System;
using UnityEngine;
using System.Collections.Generic;

public class ErosionNoise
{
	public ErosionNoise ()
	{

	}

	/**
	 * Provided chunkX, chunkZ with canonical chunk position, calculate noiseArray.
	 */
	public void Erosion(int chunkX, int chunkZ, float [] noiseArray){

		int [] verArray = new int [17];
		Stack<int> midStack = new Stack<int> ();
		int chunkX1 = chunkX;
		int chunkZ1 = chunkZ;
		int atc = 0;
		// atc codes the chunk's place: 7, 3, 5 and 1 for the x = -3, x = 2, z = -3 and z = 2
		// lines, and 6, 0, 4 and 2 for their corners. chunkX1 and chunkZ1 name the chunk whose
		// line ends where this one starts. A chunk on none of these lines keeps atc 0 and its own
		// coordinates.
		if (chunkX == -3) {
				
			atc = 7;
			chunkZ1 = chunkZ - 1;
				
		} else if (chunkX == 2) {
				
			atc = 3;
			chunkZ1 = chunkZ + 1;
				
		}
			
	
		if (chunkZ == -3) {
				
			atc = 5;
			chunkX1 = chunkX + 1;
				
		} else if (chunkZ == 2) {
				
			atc = 1;
			chunkX1 = chunkX - 1;
				
	
		}
		
		if(chunkX == -3 && chunkZ == -3){
			atc = 6;
			chunkZ1 = -3;
		}else if(chunkX == -3 && chunkZ == 2){
			atc = 0;
			chunkX1 = -3;
		}else if(chunkX == 2 && chunkZ == -3){
			atc = 4;
			chunkX1 = 2;
		}else if(chunkX == 2 && chunkZ == 2){
			atc = 2;
			chunkZ1 = 2;
		}
		
		// Both generators use the same seed formula. So verArray[0], the first draw from the
		// neighbour's seed, equals the neighbour's own verArray[16], and the line stays continuous
		// across the seam.
		System.Random ranNoise1 = new System.Random (chunkX1 ^ chunkZ1 ^ MonoInstance<World>.instance.bossStageSeed);
		System.Random ranNoise = new System.Random (chunkX ^ chunkZ ^ MonoInstance<World>.instance.bossStageSeed);
		verArray [0] = ranNoise1.Next (16);
		verArray [verArray.Length - 1] = ranNoise.Next (16);
	
				int startInd = 0;
				int endtInd = 16;
				// Corner chunks flatten the profile up to startInd to 0 or 15 and subdivide only
				// from there; for example, case 0 with verArray[0] = 5 sets entries 0 to 5 to 0.
				switch (atc) {
				case 0:
					startInd = verArray [0];
					for (int i = 0; i <= startInd; i++) {
						verArray [i] = 0;
					}
					break;
				case 2:
					startInd = 15 - verArray [0];
					for (int i = 0; i <= startInd; i++) {
						verArray [i] = 0;
					}
					break;
				case 4:
					startInd = 15 - verArray [0];
					for (int i = 0; i <= startInd; i++) {
						verArray [i] = 15;
					}
					break;
				case 6:
					startInd = verArray [0];
					for (int i = 0; i <= startInd; i++) {
						verArray [i] = 15;
					}
					break;
				
				}
	
				// This is midpoint subdivision with an explicit stack. The span is halved, each
				// new midpoint is drawn between its two endpoint values inclusive, and pending
				// right ends are pushed; when a span shrinks to nothing, the next one is popped.
				// With ends 3 and 11, entry 8 lands in 3 to 11, then entry 4 lands between entry 0
				// and entry 8.
				while (startInd != endtInd || midStack.Count > 1) {
		
					if (startInd == endtInd) {
			
						startInd = midStack.Pop ();
						endtInd = midStack.Pop ();
						
					}
			
					midStack.Push (endtInd);
			
					int mInd = (startInd + endtInd) / 2;
			
					
					if (mInd != startInd) {
						
						int ver1 = Mathf.Min (verArray [startInd], verArray [endtInd]);
						int ver2 = Mathf.Max (verArray [startInd], verArray [endtInd]);
						verArray [mInd] = ranNoise.Next (ver1, ver2+1);
					}
		
					endtInd = mInd;
					
				}

		
				// noiseArray needs at least 256 entries, indexed i + 16 * j, and atc / 2 picks
				// which of four orientations reads the profile. For atc 1 and verArray[i] = 6,
				// rows j 0 to 5 of column i get 1 and rows 6 to 15 get -1.
				for (int i=0; i<16; i++) {
			for (int j=0; j<16; j++) {

					int index = i + 16 * j;
						
					if (atc / 2 == 0) {
						if (j >= verArray [i]) {
							noiseArray [index] = -1;
						} else {
							noiseArray [index] = 1;
						}
					} else if (atc / 2 == 1) {
						if (i >= verArray [15 - j]) {
							noiseArray [index] = -1;
						} else {
							noiseArray [index] = 1;
						}
					} else if (atc / 2 == 2) {

						if (j <= verArray [15 - i]) {
							
							noiseArray [index] = -1;
						} else {
							
							noiseArray [index] = 1;
						}

					} else if (atc / 2 == 3) {
						if (i <= verArray [j]) {
							noiseArray [index] = -1;
						} else {
							noiseArray [index] = 1;
						}

					}
						
					 
			}
		}
		} 
	/**
	 * Provided chunkX, chunkZ with canonical chunk position, calculate noiseArray.
	 */
	public void ErosionForTutorial(int chunkX, int chunkZ, float [] noiseArray){

		int [] verArray = new int [17];
		Stack<int> midStack = new Stack<int> ();
		int chunkX1 = chunkX;
		int chunkZ1 = chunkZ;
		int atc = 0;
		// This is the same as Erosion, with the border lines at 2 and 5 instead of -3 and 2.
		if (chunkX == 2) {
				
			atc = 7;
			chunkZ1 = chunkZ - 1;
				
		} else if (chunkX == 5) {
				
			atc = 3;
			chunkZ1 = chunkZ + 1;
				
		}
			
	
		if (chunkZ == 2) {
				
			atc = 5;
			chunkX1 = chunkX + 1;
				
		} else if (chunkZ == 5) {
				
			atc = 1;
			chunkX1 = chunkX - 1;
				
	
		}
		
		if(chunkX == 2 && chunkZ == 2){
			atc = 6;
			chunkZ1 = 2;
		}else if(chunkX == 2 && chunkZ == 5){
			atc = 0;
			chunkX1 = 2;
		}else if(chunkX == 5 && chunkZ == 2){
			atc = 4;
			chunkX1 = 5;
		}else if(chunkX == 5 && chunkZ == 5){
			atc = 2;
			chunkZ1 = 5;
		}
		
		System.Random ranNoise1 = new System.Random (chunkX1 ^ chunkZ1 ^ MonoInstance<World>.instance.bossStageSeed);
		System.Random ranNoise = new System.Random (chunkX ^ chunkZ ^ MonoInstance<World>.instance.bossStageSeed);
		verArray [0] = ranNoise1.Next (16);
		verArray [verArray.Length - 1] = ranNoise.Next (16);
	
				int startInd = 0;
				int endtInd = 16;
				switch (atc) {
				case 0:
					startInd = verArray [0];
					for (int i = 0; i <= startInd; i++) {
						verArray [i] = 0;
					}
					break;
				case 2:
					startInd = 15 - verArray [0];
					for (int i = 0; i <= startInd; i++) {
						verArray [i] = 0;
					}
					break;
				case 4:
					startInd = 15 - verArray [0];
					for (int i = 0; i <= startInd; i++) {
						verArray [i] = 15;
					}
					break;
				case 6:
					startInd = verArray [0];
					for (int i = 0; i <= startInd; i++) {
						verArray [i] = 15;
					}
					break;
				
				}
	
				while (startInd != endtInd || midStack.Count > 1) {
		
					if (startInd == endtInd) {
			
						startInd = midStack.Pop ();
						endtInd = midStack.Pop ();
						
					}
			
					midStack.Push (endtInd);
			
					int mInd = (startInd + endtInd) / 2;
			
					
					if (mInd != startInd) {
						
						int ver1 = Mathf.Min (verArray [startInd], verArray [endtInd]);
						int ver2 = Mathf.Max (verArray [startInd], verArray [endtInd]);
						verArray [mInd] = ranNoise.Next (ver1, ver2+1);
					}
		
					endtInd = mInd;
					
				}

		
				for (int i=0; i<16; i++) {
			for (int j=0; j<16; j++) {

					int index = i + 16 * j;
						
					if (atc / 2 == 0) {
						if (j >= verArray [i]) {
							noiseArray [index] = -1;
						} else {
							noiseArray [index] = 1;
						}
					} else if (atc / 2 == 1) {
						if (i >= verArray [15 - j]) {
							noiseArray [index] = -1;
						} else {
							noiseArray [index] = 1;
						}
					} else if (atc / 2 == 2) {

						if (j <= verArray [15 - i]) {
							
							noiseArray [index] = -1;
						} else {
							
							noiseArray [index] = 1;
						}

					} else if (atc / 2 == 3) {
						if (i <= verArray [j]) {
							noiseArray [index] = -1;
						} else {
							noiseArray [index] = 1;
						}

					}
						
					 
			}
		}
		} 
}
