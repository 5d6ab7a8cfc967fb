<?xml version="1.0"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
	<!-- Set by Form1 from the Param box; it arrives as a string and compares as a number. -->
	<xsl:param name="MaxNumOfRows"/>

	<xsl:template match="/">
		<employees>
			<xsl:for-each select="employees/employee[position() &lt;= $MaxNumOfRows]">
				<employee id="{@id}" dept="{@dept}">
					<xsl:value-of select="name"/>
				</employee>
			</xsl:for-each>
		</employees>
	</xsl:template>
</xsl:stylesheet>
