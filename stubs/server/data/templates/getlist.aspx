<?xml version="1.0" encoding="utf-8"?>
<!-- Test data for the Template Import module (013): the template list the templates' web server answers to getlist.aspx. -->
<templates>
  <dir>
    <name>Reports\ServerSide Crystal</name>
    <files>
      <file><name>MatterList.xml</name><type>R</type><subtype>ServerSide Crystal</subtype><outputname>Matter List</outputname><description>Test matter list</description></file>
      <file><name>EntityList.xml</name><type>R</type><subtype>ServerSide Crystal</subtype><outputname>Entity List</outputname><description>Test entity list</description></file>
    </files>
  </dir>
</templates>
