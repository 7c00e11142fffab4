/*
 * Input record whose text and score load from the first two columns.
 */
using Microsoft.ML.Data;

namespace SampleModel {
	public class ModelInput {
		[LoadColumn(0)]
		public string Text { get; set; }

		[LoadColumn(1)]
		public float Score { get; set; }
	}
}
