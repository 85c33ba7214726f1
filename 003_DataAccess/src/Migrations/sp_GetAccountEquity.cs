namespace DataAccess.Migrations {
    public class sp_GetAccountEquity : Microsoft.EntityFrameworkCore.Migrations.Migration {
        protected override void Up(Microsoft.EntityFrameworkCore.Migrations.MigrationBuilder migrationBuilder) {
            // Buckets are whole multiples of @timeFrame minutes counted from the fixed base date;
            // with @timeFrame 15, a row at 10:37 falls in the 10:30 bucket because 37 / 15 * 15 =
            // 30 in integer division. High is the max, Low the min and Volume the sum over the
            // bucket. Close and Open come from the rows at the latest and earliest TimeSlot of
            // each bucket, joined back on bucket and LoginId. A @timeFrame of zero makes the
            // division fail. Id and the audit columns are constant values so the result maps onto
            // the AccountEquity entity.
            string b = "CREATE PROCEDURE [FOREX].[sp_GetAccountEquity]\r\n                        @loginId INT,\r\n\t                    @startDate datetime,\r\n\t                    @endDate datetime,\r\n\t                    @timeFrame INT\r\n                    AS\r\n\r\n                    BEGIN\r\n                    SELECT 0 AS Id, aa.LoginId, cc.[Open], aa.High, aa.Low, bb.[Close], aa.Volume, aa.TimeSlot, GETDATE() AS CreatedAt, GETDATE() AS UpdatedAt, GETDATE() AS DeletedAt, CONVERT(BIT,0) AS IsDeleted\r\n                    FROM (\r\n                    SELECT b.LoginId, MIN(b.Low) as Low, MAX(b.High) as High, SUM(b.Volume) as Volume,\r\n                    -- Add the rounded seconds back onto epoch to get rounded time\r\n                    DATEADD(\r\n                        MINUTE,\r\n                        (DATEDIFF(MINUTE, '1990-01-01 00:00:00', b.TimeSlot) / @timeFrame) * @timeFrame,\r\n                        '1990-01-01 00:00:00'\r\n                    )      AS 'TimeSlot'\r\n                    FROM FOREX.AccountEquity b\t \r\n                    WHERE b.LoginId=@loginId AND (b.TimeSlot BETWEEN @startDate AND @endDate)\r\n                    GROUP BY (DATEDIFF(MINUTE, '1990-01-01 00:00:00', b.TimeSlot) / @timeFrame), b.LoginId\r\n                    ) aa\r\n\r\n                    INNER JOIN (\r\n\t                    SELECT LoginId, [Close], \r\n\t                    DATEADD(\r\n\t\t                    MINUTE,\r\n\t\t                    (DATEDIFF(MINUTE, '1990-01-01 00:00:00', TimeSlot) / @timeFrame) * @timeFrame,\r\n\t\t                    '1990-01-01 00:00:00'\r\n\t                    )      AS 'TimeSlot'\r\n\t                    FROM FOREX.AccountEquity  \r\n\t                    WHERE TimeSlot IN (\r\n\t\t\t                    SELECT MAX(TimeSlot) \r\n\t\t\t                    FROM FOREX.AccountEquity b\r\n\t\t\t                    GROUP BY (DATEDIFF(MINUTE, '1990-01-01 00:00:00', b.TimeSlot) / @timeFrame)\r\n\t\t\t                    )\r\n                    )bb ON aa.TimeSlot = bb.TimeSlot and aa.LoginId = bb.LoginId\r\n\r\n                    INNER JOIN (\r\n\t                    SELECT LoginId, [Open],\r\n\t                    DATEADD(\r\n\t\t                    MINUTE,\r\n\t\t                    (DATEDIFF(MINUTE, '1990-01-01 00:00:00', TimeSlot) / @timeFrame) * @timeFrame,\r\n\t\t                    '1990-01-01 00:00:00'\r\n\t                    )      AS 'TimeSlot'\r\n\t                    FROM FOREX.AccountEquity \r\n\t                    WHERE TimeSlot IN (\r\n\t\t\t                    SELECT MIN(TimeSlot)\r\n\t\t\t                    FROM FOREX.AccountEquity b\r\n\t\t\t                    GROUP BY (DATEDIFF(MINUTE, '1990-01-01 00:00:00', b.TimeSlot) / @timeFrame)\r\n\t\t\t                    )\r\n                    ) cc ON aa.TimeSlot = cc.TimeSlot and aa.LoginId = cc.LoginId\r\n                    END";
            // The second argument is false, so the script is not wrapped in a migration
            // transaction.
            migrationBuilder.Sql(b, false);
        }

        public sp_GetAccountEquity() {
        }
    }
}
