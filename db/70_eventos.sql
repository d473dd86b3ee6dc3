-- db/70_eventos.sql: events and vehicle insurance (job group G): TEV, TEV1..TEV4 and LAS, LAS1..LAS11.
-- The event types (reg9229a, LTEvento), the bank's subscriptions (reg9229d, LTEventoSus) and the insurers
-- (reg9225a, LAseguradoras) are read at the start by functions of 10_base.sql; this file adds their rows.
-- The events, sections and seats themselves are the event provider's (TEV1..TEV4 ask it over HTTP) and the
-- policy number is the insurer's (LAS7 posts the sale to it): both are the stand-in stubs/eventos/
-- (127.0.0.1:8095), which the seed URLs name.
-- Used from other files: LProveedores (10_base.sql), LEstacion_P2 (20_tickets.sql), LSec_Est_E and ESec_Est
-- (40_cuadre.sql), IR9223 and I9015 (60_pagos.sql).
--
-- Seed:
--   event types  CON conciertos (provider code 10), TEA teatro (20); provider ETICKET, sequence SE
--   insurers     AS01 SEGUROS ALFA (plans B1, F1), AS02 SEGUROS BETA (plans B2, F2); provider SEGUROS, sequence SG
--   vehicles     types A automovil, J jeepeta, M motocicleta; makes TOY, HON, KIA; models COR, RAV, CIV, CG1, SPO
--   categories   AUT, JEE, MOT with their bond (fianza) and a rate per plan (reg9227i)
--   products     GRU grua, ACC asistencia legal, VID cristales; colours; customer 00100000001 (reg9701)
--   stations     EST01 / EST02 in provinces 01 / 02, limits for events (max_bt) and insurance (max_se)

-- ================================================================================================
-- Tables and columns the jobs need beyond 01_tables.sql
-- ================================================================================================

-- The events sold (I9229b / LEvento), as ty_E9229b names them.
create table if not exists reg9229b (
    compania_9229b   varchar,
    evento_9229b     varchar,
    nombre_9229b     varchar,
    fecha_9229b      timestamp,
    lugar_9229b      varchar,
    tipo_9229b       integer,
    comentario_9229b varchar,
    url_9229b        varchar,
    fecha_ini_9229b  timestamp,
    fecha_fin_9229b  timestamp,
    creado_por_9229b varchar,
    fecha_cre_9229b  timestamp
);

-- The tickets of an event invoice (I9223a), as ty_E9223a names them.
create table if not exists reg9223a (
    compania_9223a    varchar,
    estacion_9223a    varchar,
    sec_ps_9223a      varchar,
    doc_ps_9223a      varchar,
    n_linea_9223a     integer,
    evento_9223a      varchar,
    seccion_9223a     varchar,
    fila_9223a        varchar,
    numero_9223a      varchar,
    ticket_code_9223a varchar,
    evento_id_9223a   varchar,
    fecha_cre_9223a   timestamp
);

-- A policy sale's products (IR9227b writes the product, LProductos_VentaSeguro reads producto_9727b).
alter table reg9227b add column if not exists producto_9727b varchar;
-- The person registry (LCedula / I9701 / U9701) is looked up by identification.
alter table reg9701 add column if not exists cedula_9701 varchar;
-- The province of a station (LProv_xEstacion).
alter table reg9005 add column if not exists provincia_9005 varchar;

-- A policy header collision: Factura_SV answers "Se Duplico El Serial" when the error names IB_REG9227.
create unique index if not exists ib_reg9227 on reg9227 (compania_9227, estacion_9227, sec_pl_9227, doc_pl_9227);

-- ================================================================================================
-- Events (TEV4: Factura_UT)
-- ================================================================================================

-- LEvento compania, evento: the event, if it has been stored (Existe_9229b).
create or replace function levento(p_compania varchar, p_evento varchar) returns setof reg9229b
language sql stable as $$
  select * from reg9229b where compania_9229b = p_compania and evento_9229b = p_evento
$$;

-- I9229b: stores an event the provider listed (Graba_EVento); its type is the provider's type code.
create or replace function i9229b(p_compania varchar, p_evento varchar, p_nombre varchar, p_fecha timestamp,
                                  p_lugar varchar, p_tipo integer, p_comentario varchar, p_url varchar,
                                  p_fecha_ini timestamp, p_fecha_fin timestamp)
returns integer language plpgsql as $$
declare n integer;
begin
  insert into reg9229b (compania_9229b, evento_9229b, nombre_9229b, fecha_9229b, lugar_9229b, tipo_9229b,
                        comentario_9229b, url_9229b, fecha_ini_9229b, fecha_fin_9229b, creado_por_9229b, fecha_cre_9229b)
  values (p_compania, p_evento, p_nombre, p_fecha, p_lugar, p_tipo, p_comentario, p_url, p_fecha_ini, p_fecha_fin,
          p_compania, getdate());
  get diagnostics n = row_count;
  return n;
end $$;

-- U9223_UT: the invoiced event sale: state, the provider's answer code, its invoice number and total.
create or replace function u9223_ut(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar,
                                    p_statu varchar, p_respuesta varchar, p_factura varchar, p_total numeric)
returns integer language plpgsql as $$
declare n integer;
begin
  update reg9223 set statu_9223 = p_statu, respuesta_9223 = p_respuesta, aceptacion_9223 = p_factura,
                     statu_prov_9223 = p_statu, valor_9223 = p_total, fecha_respu_9223 = getdate(),
                     respu_por_9223 = proveedor_9223, fecha_mod_9223 = getdate()
   where compania_9223 = p_compania and estacion_9223 = p_estacion and sec_ps_9223 = p_sec and doc_ps_9223 = p_doc;
  get diagnostics n = row_count;
  return n;
end $$;

-- I9223a: one ticket (seat) of the invoice.
create or replace function i9223a(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar, p_linea integer,
                                  p_evento varchar, p_seccion varchar, p_fila varchar, p_numero varchar,
                                  p_ticket_code varchar, p_evento_id varchar)
returns integer language plpgsql as $$
declare n integer;
begin
  insert into reg9223a (compania_9223a, estacion_9223a, sec_ps_9223a, doc_ps_9223a, n_linea_9223a, evento_9223a,
                        seccion_9223a, fila_9223a, numero_9223a, ticket_code_9223a, evento_id_9223a, fecha_cre_9223a)
  values (p_compania, p_estacion, p_sec, p_doc, p_linea, p_evento, p_seccion, p_fila, p_numero, p_ticket_code,
          p_evento_id, getdate());
  get diagnostics n = row_count;
  return n;
end $$;

-- ================================================================================================
-- Vehicle insurance: catalogues (LAS1..LAS6, LAS8, LAS11 read the tables directly or through these)
-- ================================================================================================

-- LPlan_Aseguradora compania, aseguradora: the insurer's plans.
create or replace function lplan_aseguradora(p_compania varchar, p_aseguradora varchar) returns setof reg9227g
language sql stable as $$
  select * from reg9227g where compania_9227g = p_compania and aseguradora_9227g = p_aseguradora order by plan_9227g
$$;

-- LTipo_Vehiculo compania: the active vehicle types.
create or replace function ltipo_vehiculo(p_compania varchar) returns setof reg9227f
language sql stable as $$
  select * from reg9227f where compania_9227f = p_compania and statu_9227f = 'A' order by tipo_9227f
$$;

-- LMarcas compania, tipo: the active makes that have an active model of the vehicle type.
create or replace function lmarcas(p_compania varchar, p_tipo varchar) returns setof reg9227d
language sql stable as $$
  select * from reg9227d d
   where d.compania_9227d = p_compania and d.statu_9227d = 'A'
     and exists (select from reg9227e e where e.compania_9227e = d.compania_9227d and e.marca_9227e = d.marca_9227d
                                          and e.tipo_9227e = p_tipo and e.statu_9227e = 'A')
   order by d.descr_9227d
$$;

-- LModelos compania, marca, tipo: the make's active models of the vehicle type.
create or replace function lmodelos(p_compania varchar, p_marca varchar, p_tipo varchar) returns setof reg9227e
language sql stable as $$
  select * from reg9227e
   where compania_9227e = p_compania and marca_9227e = p_marca and tipo_9227e = p_tipo and statu_9227e = 'A'
   order by descr_9227e
$$;

-- LTarifa compania, modelo, plan: the plan's active rate for the model's category.
create or replace function ltarifa(p_compania varchar, p_modelo varchar, p_plan varchar) returns setof reg9227i
language sql stable as $$
  select i.* from reg9227e e
    join reg9227i i on i.compania_9227i = e.compania_9227e and i.categoria_9227i = e.categoria_9227e
   where e.compania_9227e = p_compania and e.modelo_9227e = p_modelo and i.plan_9227i = p_plan and i.statu_9227i = 'A'
$$;

-- LCedula identificacion: the person's registry entry (LAS5, and the customer of a policy sale).
create or replace function lcedula(p_cedula varchar) returns setof reg9701
language sql stable as $$ select * from reg9701 where cedula_9701 = p_cedula $$;

-- I9701: a new person from the data the station sent; the surnames arrive as one text.
create or replace function i9701(p_cedula varchar, p_nombre varchar, p_apellido varchar, p_telefono varchar,
                                 p_email varchar)
returns integer language plpgsql as $$
declare n integer;
begin
  insert into reg9701 (compania_9701, cedula_9701, nombres_9701, apellido1_9701, apellido2_9701, telefono_9701, email_9701)
  values ('', p_cedula, upper(trim(p_nombre)), upper(trim(p_apellido)), '', p_telefono, p_email);
  get diagnostics n = row_count;
  return n;
end $$;

-- U9701: a known person keeps the stored name; the phone and e-mail sent refresh the stored ones.
create or replace function u9701(p_cedula varchar, p_nombre varchar, p_apellido varchar, p_telefono varchar,
                                 p_email varchar)
returns integer language plpgsql as $$
declare n integer;
begin
  update reg9701 set telefono_9701 = coalesce(nullif(trim(p_telefono), ''), telefono_9701),
                     email_9701 = coalesce(nullif(trim(p_email), ''), email_9701)
   where cedula_9701 = p_cedula;
  get diagnostics n = row_count;
  return n;
end $$;

-- LProv_xEstacion compania, estacion: the province the station is in.
create or replace function lprov_xestacion(p_compania varchar, p_estacion varchar) returns setof reg2012b
language sql stable as $$
  select p.* from reg9005 e
    join reg2012b p on p.compania_2012b = e.compania_9005 and p.provincia_2012b = e.provincia_9005
   where e.compania_9005 = p_compania and e.estacion_9005 = p_estacion
$$;

-- ================================================================================================
-- Vehicle insurance: the policy sale (LAS7: Factura_SV) and its reading (LAS9, LAS10)
-- ================================================================================================

-- IR9227: the policy sale header, positionally as reg9227's columns from fecha to creado_por.
create or replace function ir9227(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar,
    p_fecha timestamp, p_tipo_doc varchar, p_statu varchar, p_cliente varchar, p_aseguradora varchar, p_plan varchar,
    p_poliza varchar, p_poliza_ante varchar, p_impuesto numeric, p_valor numeric, p_com_fis varchar, p_rnc varchar,
    p_serial varchar, p_afiliacion varchar, p_terminal_id varchar, p_stan integer, p_respuesta varchar,
    p_aceptacion varchar, p_respu_por varchar, p_fecha_respu timestamp, p_nombre_aut1 varchar, p_nombre_aut2 varchar,
    p_nombre_aut3 varchar, p_fecha_nac1 timestamp, p_fecha_nac2 timestamp, p_fecha_nac3 timestamp, p_tipo varchar,
    p_marca varchar, p_modelo varchar, p_ano integer, p_chasis varchar, p_registro varchar, p_color varchar,
    p_pasajeros integer, p_cilindros integer, p_toneladas integer, p_uso varchar, p_vigencia_ini timestamp,
    p_vigencia_fin timestamp, p_comentario varchar, p_usuario varchar)
returns integer language plpgsql as $$
declare n integer;
begin
  insert into reg9227 values (p_compania, p_estacion, p_sec, p_doc, p_fecha, p_tipo_doc, p_statu, p_cliente,
    p_aseguradora, p_plan, p_poliza, p_poliza_ante, p_impuesto, p_valor, p_com_fis, p_rnc, p_serial, p_afiliacion,
    p_terminal_id, p_stan, p_respuesta, p_aceptacion, p_respu_por, p_fecha_respu, p_nombre_aut1, p_nombre_aut2,
    p_nombre_aut3, p_fecha_nac1, p_fecha_nac2, p_fecha_nac3, p_tipo, p_marca, p_modelo, p_ano, p_chasis, p_registro,
    p_color, p_pasajeros, p_cilindros, p_toneladas, p_uso, p_vigencia_ini, p_vigencia_fin, p_comentario, p_usuario,
    getdate(), '', timestamp '1900-01-01');
  get diagnostics n = row_count;
  return n;
end $$;

-- IR9227b: one product of the policy sale with its rate.
create or replace function ir9227b(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar,
                                   p_producto varchar, p_tarifa numeric)
returns integer language plpgsql as $$
declare n integer;
begin
  insert into reg9227b (compania_9227b, estacion_9227b, sec_pl_9227b, doc_pl_9227b, producto_9727b, tarifa_9227b)
  values (p_compania, p_estacion, p_sec, p_doc, p_producto, p_tarifa);
  get diagnostics n = row_count;
  return n;
end $$;

-- U9227_UT: the insurer's answer on the sale: state ('X' when it said OK), the station's document type, the
-- policy and affiliation, the category's bond (kept in comentario), the insurer's plan code, when the policy
-- was made (fecha_respu), its validity and the insurer's message.
create or replace function u9227_ut(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar,
    p_statu varchar, p_tipo_doc varchar, p_poliza varchar, p_afiliacion varchar, p_fianza varchar, p_cod_plan varchar,
    p_creada timestamp, p_vigencia_ini timestamp, p_vigencia_fin timestamp, p_mensaje varchar)
returns integer language plpgsql as $$
declare n integer;
begin
  update reg9227 set statu_9227 = p_statu, tipo_doc_9227 = p_tipo_doc, poliza_9227 = p_poliza,
                     afiliacion_9227 = p_afiliacion, comentario_9227 = p_fianza, uso_9227 = p_cod_plan,
                     fecha_respu_9227 = p_creada, respu_por_9227 = aseguradora_9227, respuesta_9227 = p_mensaje,
                     vigencia_ini_9227 = p_vigencia_ini, vigencia_fin_9227 = p_vigencia_fin,
                     modifi_por_9227 = creado_por_9227, fecha_mod_9227 = getdate()
   where compania_9227 = p_compania and estacion_9227 = p_estacion and sec_pl_9227 = p_sec and doc_pl_9227 = p_doc;
  get diagnostics n = row_count;
  return n;
end $$;

-- LVentaSeguro_XPoliza compania, poliza: the policy sale.
create or replace function lventaseguro_xpoliza(p_compania varchar, p_poliza varchar) returns setof reg9227
language sql stable as $$
  select * from reg9227 where compania_9227 = p_compania and poliza_9227 = p_poliza order by fecha_9227
$$;

-- LProductos_VentaSeguro compania, estacion, secuencia, documento: the sale's products with their description.
create or replace function lproductos_ventaseguro(p_compania varchar, p_estacion varchar, p_sec varchar, p_doc varchar)
returns table (compania_9227b varchar, estacion_9227b varchar, sec_pl_9227b varchar, doc_pl_9227b varchar,
               producto_9727b varchar, tarifa_9227b numeric, descr_9227j varchar)
language sql stable as $$
  select b.compania_9227b, b.estacion_9227b, b.sec_pl_9227b, b.doc_pl_9227b, b.producto_9727b, b.tarifa_9227b,
         coalesce(j.descr_9227j, '')
    from reg9227b b
    left join reg9227j j on j.compania_9727j = b.compania_9227b and j.producto_9727j = b.producto_9727b
   where b.compania_9227b = p_compania and b.estacion_9227b = p_estacion and b.sec_pl_9227b = p_sec
     and b.doc_pl_9227b = p_doc
   order by b.producto_9727b
$$;

-- LDescrCatDeCodEnAseg compania, codigo: the category whose rate carries the insurer's plan code.
create or replace function ldescrcatdecodenaseg(p_compania varchar, p_cod varchar) returns setof reg9227h
language sql stable as $$
  select h.* from reg9227h h
   where h.compania_9227h = p_compania
     and exists (select from reg9227i i where i.compania_9227i = h.compania_9227h and i.categoria_9227i = h.categoria_9227h
                                          and lower(i.cod_en_asg_9227i) = lower(p_cod))
$$;

-- ================================================================================================
-- Seed
-- ================================================================================================

-- Event types; the provider (stubs/eventos) knows them by tipo_9229a.
insert into reg9229a (compania_9229a, tipo_evento_9229a, descr_9229a, tipo_9229a, proveedor_9229a, url_9229a, user_9229a,
                      key_9229a, cantidad_min_9229a, cantidad_max_9229a, valor_min_9229a, valor_max_9229a, label_9229a,
                      formato_9229a, sorteo_9229a, fecha_9229a, evento_9229a)
values ('WELRATEC', 'CON', 'CONCIERTOS', '10', 'ETICKET', 'http://127.0.0.1:8095/eticket', 'MERCH01', 'KEYEV', 1, 10,
        100, 20000, 'Boletas', 'B', 0, timestamp '2024-01-01 00:00:00', 'CON'),
       ('WELRATEC', 'TEA', 'TEATRO', '20', 'ETICKET', 'http://127.0.0.1:8095/eticket', 'MERCH01', 'KEYEV', 1, 6,
        100, 10000, 'Boletas', 'B', 0, timestamp '2024-01-01 00:00:00', 'TEA');

-- Insurers; each one's API token is user_9225a.
insert into reg9225a (compania_9225a, aseguradora_9225a, descr_9225a, proveedor_9225a, statu_9225a, url_9225a, user_9225a,
                      key_9225a, cantidad_min_9225a, cantidad_max_9225a, valor_min_9225a, valor_max_9225a, telefono_9225a,
                      email_9225a, creado_por_9225a, fecha_cre_9225a, modifi_por_9225a, fecha_mod_9225a)
values ('WELRATEC', 'AS01', 'SEGUROS ALFA', 'SEGUROS', 'A', 'http://127.0.0.1:8095/seguros/as01', 'tokenas01', '',
        1, 1, 500, 30000, '8095550101', 'polizas@alfa.example', 'WELRATEC', timestamp '2024-01-01', '', timestamp '2024-01-01'),
       ('WELRATEC', 'AS02', 'SEGUROS BETA', 'SEGUROS', 'A', 'http://127.0.0.1:8095/seguros/as02', 'tokenas02', '',
        1, 1, 500, 30000, '8095550202', 'polizas@beta.example', 'WELRATEC', timestamp '2024-01-01', '', timestamp '2024-01-01');

-- The providers that number the sales: ETICKET (events, sequence SE) and SEGUROS (policies, sequence SG),
-- each with its service (LProveedores lists a provider with its reg9224p service).
insert into reg9224p (compania_9224p, servicio_9224p, descr_9224p, formato_9224p, longitud_9224p, tipo_9224p)
values ('WELRATEC', 'BE', 'BOLETAS DE EVENTOS', 'A', 20, 'BE'), ('WELRATEC', 'SV', 'SEGURO DE VEHICULO', 'A', 20, 'SV');
insert into reg9224a (compania_9224a, proveedor_9224a, descr_9224a, orden_9224a, secuencia_9224a, tipo_doc_9224a, usuario_9224a,
                      passwd_9224a, key_api_9224a, api_account_9224a, valor_min_9224a, valor_max_9224a, seg_x_intervalo_9224a,
                      cant_intento_9224a, ip_9224a, port_9224a, cmd_pedir_9224a, cmd_confirmar_9224a, cmd_anular_9224a,
                      cmd_balance_9224a, cmd_consultar_9224a, cmd_bcontrato_9224a, cmd_exitoso_9224a, cmd_paquetico_pedir_9224a,
                      cmd_paquetico_consulta_9224a, carrier_id_9224a, contrato_fijo_9224a, trabaja_en_9224a, cant_num_9224a,
                      ip_2_9224a, port_2_9224a, cargo_estacion_9224a, cargo_tipo_doc_9224a, tipo_comision_9224a,
                      prov_servicio_9224a, cant_dig_serial_9224a, url_1_9224a, url_2_9224a, url_3_9224a, url_4_9224a, statu_9224a,
                      servicio_9224a)
values ('WELRATEC', 'ETICKET', 'BOLETAS DE EVENTOS', 20, 'SE', 'EV', '', '', '', '', 100, 20000, 5, 3, '127.0.0.1', 8095,
        '', '', '', '', '', '', '100', '', '', '', '', 'A', 0, '127.0.0.1', 8095, '', '', '', 'ETICKET', 0,
        'http://127.0.0.1:8095/eticket', '', '', '', 'A', 'BE'),
       ('WELRATEC', 'SEGUROS', 'SEGUROS DE VEHICULOS', 21, 'SG', 'SG', '', '', '', '', 500, 30000, 5, 3, '127.0.0.1', 8095,
        '', '', '', '', '', '', 'OK', '', '', '', '', 'A', 0, '127.0.0.1', 8095, '', '', '', 'SEGUROS', 0,
        'http://127.0.0.1:8095/seguros', '', '', '', 'A', 'SV');

insert into reg0005 (compania_0005, secuencia_0005, descr_0005, tipo_0005, tipo_doc_0005, activo_0005, obligatorio_0005, numero_0005)
values ('WELRATEC', 'SE', 'BOLETAS DE EVENTOS', 'A', 'EV', 'A', '', 0),
       ('WELRATEC', 'SG', 'POLIZAS DE SEGURO', 'A', 'SG', 'A', '', 0);
insert into reg9019 (compania_9019, estacion_9019, secuencia_9019, numero_9019, creado_por_9019, fecha_cre_9019,
                     modifi_por_9019, fecha_mod_9019)
select 'WELRATEC', e, s, 0, 'WELRATEC', timestamp '2024-01-01', '', timestamp '2024-01-01'
  from unnest(array['EST01', 'EST02']) e, unnest(array['SE', 'SG']) s;

-- Provinces, and each station's province and limits for event tickets and insurance.
insert into reg2012b (compania_2012b, provincia_2012b, descr_2012b, pais_2012b, statu_2012b)
values ('WELRATEC', '01', 'DISTRITO NACIONAL', 'DO', 'A'), ('WELRATEC', '02', 'SANTIAGO', 'DO', 'A');
update reg9005 set provincia_9005 = case estacion_9005 when 'EST02' then '02' else '01' end,
                   max_bt_9005 = case when coalesce(max_bt_9005, 0) = 0 then 50000 else max_bt_9005 end,
                   max_se_9005 = case when coalesce(max_se_9005, 0) = 0 then 100000 else max_se_9005 end
 where compania_9005 = 'WELRATEC' and estacion_9005 in ('EST01', 'EST02');

-- Vehicle types, makes, categories and models.
insert into reg9227f (compania_9227f, tipo_9227f, descr_9227f, statu_9227f, creado_por_9227f, fecha_cre_9227f)
values ('WELRATEC', 'A', 'AUTOMOVIL', 'A', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'J', 'JEEPETA', 'A', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'M', 'MOTOCICLETA', 'A', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'C', 'CAMION', 'I', 'WELRATEC', timestamp '2024-01-01');
insert into reg9227d (compania_9227d, marca_9227d, descr_9227d, statu_9227d, creado_por_9227d, fecha_cre_9227d)
values ('WELRATEC', 'TOY', 'TOYOTA', 'A', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'HON', 'HONDA', 'A', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'KIA', 'KIA', 'A', 'WELRATEC', timestamp '2024-01-01');
insert into reg9227h (compania_9227h, categoria_9227h, descr_9227h, fianza_9227h, statu_9227h, creado_por_9227h, fecha_cre_9227h)
values ('WELRATEC', 'AUT', 'AUTOMOVIL PRIVADO', 5000, 'A', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'JEE', 'JEEPETA PRIVADA', 7000, 'A', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'MOT', 'MOTOCICLETA', 1000, 'A', 'WELRATEC', timestamp '2024-01-01');
insert into reg9227e (compania_9227e, modelo_9227e, descr_9227e, marca_9227e, statu_9227e, tipo_9227e, categoria_9227e,
                      creado_por_9227e, fecha_cre_9227e)
values ('WELRATEC', 'COR', 'COROLLA', 'TOY', 'A', 'A', 'AUT', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'RAV', 'RAV4', 'TOY', 'A', 'J', 'JEE', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'CIV', 'CIVIC', 'HON', 'A', 'A', 'AUT', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'CG1', 'CG 125', 'HON', 'A', 'M', 'MOT', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'SPO', 'SPORTAGE', 'KIA', 'A', 'J', 'JEE', 'WELRATEC', timestamp '2024-01-01');

-- Plans of each insurer, and each plan's rate per category with the insurer's own code for it.
insert into reg9227g (compania_9227g, aseguradora_9227g, plan_9227g, descr_9227g, tarifa_9227g)
values ('WELRATEC', 'AS01', 'B1', 'BASICO ALFA', 1500), ('WELRATEC', 'AS01', 'F1', 'FULL ALFA', 4500),
       ('WELRATEC', 'AS02', 'B2', 'BASICO BETA', 1400), ('WELRATEC', 'AS02', 'F2', 'FULL BETA', 4200);
insert into reg9227i (compania_9227i, categoria_9227i, plan_9227i, tarifa_9227i, statu_9227i, cod_en_asg_9227i,
                      creado_por_9227i, fecha_cre_9227i)
values ('WELRATEC', 'AUT', 'B1', 1500, 'A', 'ALF-AUT-B', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'AUT', 'F1', 4500, 'A', 'ALF-AUT-F', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'JEE', 'B1', 1900, 'A', 'ALF-JEE-B', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'JEE', 'F1', 5600, 'A', 'ALF-JEE-F', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'MOT', 'B1', 800, 'A', 'ALF-MOT-B', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'AUT', 'B2', 1400, 'A', 'BET-AUT-B', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'AUT', 'F2', 4200, 'A', 'BET-AUT-F', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'JEE', 'B2', 1750, 'A', 'BET-JEE-B', 'WELRATEC', timestamp '2024-01-01'),
       ('WELRATEC', 'MOT', 'B2', 750, 'I', 'BET-MOT-B', 'WELRATEC', timestamp '2024-01-01');

-- Products and their rate under each plan.
insert into reg9227j (compania_9227j, descr_9227j, compania_9727j, producto_9727j, statu_9727j)
values ('WELRATEC', 'SERVICIO DE GRUA', 'WELRATEC', 'GRU', 'A'),
       ('WELRATEC', 'ASISTENCIA LEGAL', 'WELRATEC', 'ACC', 'A'),
       ('WELRATEC', 'ROTURA DE CRISTALES', 'WELRATEC', 'VID', 'I');
insert into reg9227k (compania_9227k, producto_9727k, plan_9727k, tarifa_9727k, compania_9727k, statu_9727k, cod_en_asg_9727k)
values ('WELRATEC', 'GRU', 'B1', 300, 'WELRATEC', 'A', 'alf-grua'),
       ('WELRATEC', 'ACC', 'B1', 200, 'WELRATEC', 'A', 'alf-legal'),
       ('WELRATEC', 'VID', 'B1', 250, 'WELRATEC', 'A', 'alf-cristal'),
       ('WELRATEC', 'GRU', 'F1', 0, 'WELRATEC', 'A', 'alf-grua'),
       ('WELRATEC', 'GRU', 'B2', 350, 'WELRATEC', 'A', 'bet-grua');

insert into reg9227m (compania_9227m, color_9227m, descr_9227m, statu_9227m)
values ('WELRATEC', 'BL', 'BLANCO', 'A'), ('WELRATEC', 'NG', 'NEGRO', 'A'), ('WELRATEC', 'RJ', 'ROJO', 'A'),
       ('WELRATEC', 'VR', 'VERDE', 'I');

-- A person in the registry (LAS5; a policy for this identification takes the stored name).
insert into reg9701 (compania_9701, cedula_9701, nombres_9701, apellido1_9701, apellido2_9701, telefono_9701, email_9701)
values ('', '00100000001', 'JUAN', 'PEREZ', 'GOMEZ', '8095551234', 'juan.perez@correo.example');
