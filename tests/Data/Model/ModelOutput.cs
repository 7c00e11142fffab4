/*
 * Output record holding the PredictedLabel column as a boolean, plus probabilities.
 */
using Microsoft.ML.Data;

namespace SampleModel {
	public class ModelOutput {
		[ColumnName("PredictedLabel")]
		public bool Prediction { get; set; }

		public float[] Probability { get; set; }
	}
}
