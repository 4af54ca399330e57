using System.Collections;

namespace QuataTro.Automation
{
  /// <summary>
  /// How a value is shown: measurement system, units, range, precision and named values.
  /// </summary>
  public interface IFormatSpecification
  {
    string Name { get; }

    string MeasurementSystem { get; }

    string UnitsDisplayString { get; }

    double EngineeringMin { get; }

    double EngineeringMax { get; }

    int Precision { get; }

    string Description { get; }

    string DescriptionAlt { get; }

    bool HasEnumerations { get; }

    IEnumerable Enumerations { get; }
  }
}
