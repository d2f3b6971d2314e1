/*
 * Parses an embedded MODD document into the ModdElm model with LxSerializer and checks that
 * attributes come back as typed values, compared with DateTime, byte, ushort, double and float
 * values. Attributes and elements the document leaves out must come back null. The sample covers a
 * device header, a datatype collection with a record that refers to other datatypes by id, two
 * dataitems groups (only one with a condition), and uielements both at the top level and under
 * demo.
 */
using LiquidTechnologies.XmlObjects;
using LiquidXmlObjects.GalneDex.Tns;
using Xunit;

namespace Tests
{
    public class ModdFileTests
    {
        /// <summary>
        /// Raw string literal: the indentation of the closing quotes is stripped from every line.
        /// The test's indices follow element order here, so Datatypes[1] is level, Datatypes[2] is
        /// rec, Dataitemss[0] is Outputs and Dataitemss[1] is Inputs.
        /// </summary>
        private const string Modd = """
            <Modd copyright="Test" timestamp="2024-05-01T10:00:00" revision="3" author="tester" xmlns="http://www.zaldefen.com/MODD_v1.0">
              <settings>
                <deviceheader>
                  <devicehdritem id="SID" val="1" name="Slave ID" datatype="u8" default="1" modbusAddr="100" numregs="1" minVal="1" maxVal="247" accessRights="rw" accesslevel="user" />
                  <devicehdritem id="BAUD" name="Baud" datatype="baud" modbusAddr="101" numregs="1" accessRights="rw" accesslevel="user">
                    <singlevalue val="0" text="9600" />
                    <singlevalue val="1" text="19200" />
                  </devicehdritem>
                </deviceheader>
              </settings>
              <datatypecollection>
                <datatype id="onoff" name="OnOff" type="enum" bitlength="1">
                  <singlevalue val="0" text="Off" />
                  <singlevalue val="1" text="On" />
                </datatype>
                <datatype id="level" name="Level" type="uint" bitlength="16">
                  <valuerange min="0" max="1000" />
                </datatype>
                <datatype id="rec" name="Record" type="record" bitlength="32">
                  <RecordItem bitOffset="0"><DatatypeRef datatypeId="level" /></RecordItem>
                  <RecordItem bitOffset="16"><DatatypeRef datatypeId="onoff" /></RecordItem>
                </datatype>
              </datatypecollection>
              <dataitems name="Outputs" id="out">
                <condition idref="MODE" value="2" />
                <dataitem id="OUT1" name="Output 1" modbusAddr="200" numregs="1" accessRights="rw" accesslevel="user" datatype="onoff" bitlength="16" units="V" maxVal="10.5" minVal="-2.5" scale="0.1" default="0">
                  <singlevalue val="0" text="Off" default="true" />
                  <singlevalue val="1" text="On" />
                </dataitem>
              </dataitems>
              <dataitems name="Inputs">
                <dataitem id="IN1" name="Input 1" modbusAddr="300" numregs="2" accessRights="r" accesslevel="user" bitlength="32" scale="1">
                  <datatype name="level"><condition idref="MODE" value="1" /><datatyperef datatypeId="level" /></datatype>
                </dataitem>
              </dataitems>
              <uielements>
                <uielement name="Chart" type="chart" Title="Levels">
                  <xaxis Title="Time"><options><option val="60" /></options></xaxis>
                  <yaxis Title="Level"><option val="auto" /></yaxis>
                  <input val="IN1" />
                </uielement>
              </uielements>
              <demo>
                <uielements>
                  <uielement type="indicator" Title="Outputs">
                    <xaxis Title="t"><series val="OUT1" Title="Out 1" /></xaxis>
                    <yaxis><series val="IN1" rangemax="100.5" rangemin="-1" Title="In 1" /></yaxis>
                    <input val="OUT1" numstates="2" states="Off,On" />
                  </uielement>
                </uielements>
              </demo>
            </Modd>
            """;

        [Fact]
        public void ModdFileLoadsIntoTheModel()
        {
            // Deserializing from a StringReader keeps the test off the file system.
            var modd = new LxSerializer<ModdElm>().Deserialize(new StringReader(Modd));

            Assert.Equal(new DateTime(2024, 5, 1, 10, 0, 0), modd.Timestamp.Value.Value);
            // The root element has no filename attribute, so the property stays null.
            Assert.Null(modd.Filename);
            var hdr = modd.Settings.Deviceheader.Devicehdritems;
            // hdr[0] is SID with val="1"; hdr[1] is BAUD, whose second singlevalue has the text
            // "19200".
            Assert.Equal((byte)1, hdr[0].Val);
            Assert.Equal((ushort)101, hdr[1].ModbusAddr);
            Assert.Equal("19200", hdr[1].Singlevalues[1].Text);
            Assert.Equal((ushort)1000, modd.Datatypecollection.Datatypes[1].Valuerange.Max);
            // The second RecordItem, at bitOffset 16, refers to onoff by id.
            Assert.Equal("onoff", modd.Datatypecollection.Datatypes[2].RecordItems[1].DatatypeRef.DatatypeId);
            var item = modd.Dataitemss[0].Dataitems[0];
            Assert.Equal((byte)2, modd.Dataitemss[0].Condition.Value1);
            // Inputs has no direct condition element; the condition nested in IN1's datatype is
            // not counted here.
            Assert.Null(modd.Dataitemss[1].Condition);
            Assert.Equal(-2.5, item.MinVal);
            Assert.Equal(0.1, item.Scale);
            // Only the first singlevalue sets default="true"; the second leaves it out and reads
            // as null rather than false.
            Assert.True(item.Singlevalues[0].Default_);
            Assert.Null(item.Singlevalues[1].Default_);
            // The chart's yaxis holds a bare option element, not one wrapped in options as on the
            // xaxis, and it surfaces in Options1.
            Assert.Equal("auto", modd.Uielements.Uielements[0].Yaxis.Options1[0].Val);
            // The demo series' rangemin="-1" is read as a float.
            Assert.Equal(-1f, modd.Demo.Uielements.Uielements[0].Yaxis.Seriess[0].Rangemin);
        }
    }
}
